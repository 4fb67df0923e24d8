/*
 * Keeps the level list's scroll offset per pack: on start it jumps to the current level or
 * restores the saved value, and on destroy it saves the value.
 */
using UnityEngine;

public class ScrollingContent : MonoBehaviour 
{
/// <summary>
/// Built when the component is created, so it uses the pack selected before the scene loaded.
/// </summary>
string PackPositionName="PositionForPack" +StaticParams.SelectedPack; 


	void Start()
	{
		SetPosition();
	}
	
	void OnDestroy()
    {
		SaveCurrentPosition();
	}
	
    public void SetPosition()
    {
        // Jumps only when LevelNumber has moved past LastSelectedLevelNumber; the list buttons and
        // the pack switches set both equal, which takes the restore path.
        if (StaticParams.LevelNumber > StaticParams.LastSelectedLevelNumber)
        {
            SetPositionToLevel();
			SaveCurrentPosition();
		}
			else
		{
		 LoadSavedPosition();	
		}
    }
	
	private void SaveCurrentPosition()
	{
		Debug.Log("Сохраняю:" +gameObject.GetComponent<RectTransform>().position.y);
		PlayerPrefs.SetFloat(PackPositionName,gameObject.GetComponent<RectTransform>().localPosition.y);
    }
	
	private void LoadSavedPosition()
	{
			// A missing key and a stored 0 both read as 0 and keep the prefab's position.
			if(PlayerPrefs.GetFloat(PackPositionName)!=0)
			{
			gameObject.GetComponent<RectTransform>().localPosition=new Vector3(gameObject.GetComponent<RectTransform>().localPosition.x,PlayerPrefs.GetFloat(PackPositionName),gameObject.GetComponent<RectTransform>().localPosition.z);
			}
	}
	
	
    private void SetPositionToLevel()
    {
        float UpValue = 6874f;
        float BottomValue = -6874f;

        Debug.Log("CurPos" + ((float)StaticParams.LevelNumber / 100).ToString());
        // Level 25, for example, passes 0.25 together with the range -6874 to 6874.
        float PosValue = ValueNormaliser.GetDiapasonValue(BottomValue, UpValue, (float)StaticParams.LevelNumber / 100);

        Debug.Log(PosValue.ToString());
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(gameObject.GetComponent<RectTransform>().localPosition.x, PosValue, gameObject.GetComponent<RectTransform>().localPosition.z);
    }
}

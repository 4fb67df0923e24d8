/*
 * Gates the main menu's own-levels button on the saved ConstructorOpen flag. When the flag is set,
 * the button is recoloured and a click opens the own level list through the MainMenuNavigation on
 * the Scripts object; otherwise a click shakes the parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class OurLevelButton : MonoBehaviour 
{
	
	public GameObject LevelCompleteGround;
	public Color OpenedColor;
	public Color CompleteLevelOpenedColor;
	
	 bool ConstructorOpen;
	
	void Start () 
	{
		ChechkConstuctorStatus();
		ChangeButtonColor();
	}
	
	public void TryOpenOurLevelList()
	{
		if(ConstructorOpen)
		{
			GameObject.Find("Scripts").GetComponent<MainMenuNavigation>().OpenOurLevels();
		}
		else
		{
			ShakeShareButton();
		}
	}
	
	void ChangeButtonColor()
	{
		if(ConstructorOpen)
		{
			gameObject.GetComponent<Image>().color=OpenedColor;
			LevelCompleteGround.GetComponent<Image>().color=CompleteLevelOpenedColor;

		}
    }
	
	void ChechkConstuctorStatus()
	{
		// A missing key defaults to 1, so the constructor counts as open until 0 is stored.
		if(PlayerPrefs.GetInt("ConstructorOpen",1)==1)
		{
			ConstructorOpen=true;
		}
		else
		{
			ConstructorOpen=false;
		}
	
	}
	
	public void ShakeShareButton()
	{
		transform.parent.GetComponent<Animation>().Play("ShakeShareButton");
	}
	
	
}

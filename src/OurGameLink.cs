/*
 * Each enable shows a random icon, and OpenLink opens the market page at the same index in
 * LinksAndroid, so that array needs at least as many entries as IconSprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class OurGameLink : MonoBehaviour {

    public Sprite[] IconSprites;
    public string[] LinksIOS;
    public string[] LinksAndroid;
    private int SelectedGame;

	
	void OnEnable () 
    {
        SelectedGame=Random.Range(0,IconSprites.Length);
        transform.GetComponent<Image>().sprite=IconSprites[SelectedGame];
	}
	
    public void OpenLink()
    {
        Application.OpenURL("market://details?id="+LinksAndroid[SelectedGame]);
    }
}

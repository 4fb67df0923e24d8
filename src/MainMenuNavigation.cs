/*
 * Runs the main menu: Escape opens an exit message, and each pack button writes the list mode and
 * pack into StaticParams, starts a canvas animation and loads the SelectLevel scene 1.2 seconds
 * later. The static values must be set before the load because LoadLevelList reads them when the
 * next scene wakes.
 */
using UnityEngine;
using System.Collections;

public class MainMenuNavigation : MonoBehaviour {

    public GameObject ExitMessage;
    public AudioClip OpenWorld1;
    public AudioClip OpenWorld2;
    public AudioClip OpenWorld3;
    public AudioClip BackButton;
    public GameObject MainCanvas;
    /// <summary>
    /// Set for the 0.5 second wait in ReturnBackCoroutine and cleared once ExitMessage is active;
    /// from then on activeSelf keeps the guard.
    /// </summary>
    private bool ExitMessageOpening;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            StartCoroutine(ReturnBackCoroutine());
    }

	public void OpenPack1()
	{
		StaticParams.CurrentLevelListType= LevelListType.BuildInLevels;
		StaticParams.SelectedPack=1;
		
		MainCanvas.GetComponent<Animation>().Play("OpenLevelPack");
		StartCoroutine(OpenLevelPack());
		
		if(Sound.IsEnabled())
		GetComponent<AudioSource>().PlayOneShot(OpenWorld1);
	}
	
	public void OpenPack2()
	{
		StaticParams.CurrentLevelListType= LevelListType.BuildInLevels;
		StaticParams.SelectedPack=2;
		
		MainCanvas.GetComponent<Animation>().Play("OpenLevelPack2");
		StartCoroutine(OpenLevelPack());
		
		if(Sound.IsEnabled())
		GetComponent<AudioSource>().PlayOneShot(OpenWorld2);
	}
	
	public void OpenPack3()
	{
		StaticParams.CurrentLevelListType= LevelListType.BuildInLevels;
		StaticParams.SelectedPack=3;
		
		MainCanvas.GetComponent<Animation>().Play("OpenLevelPack3");
		StartCoroutine(OpenLevelPack());
		
		if(Sound.IsEnabled())
		GetComponent<AudioSource>().PlayOneShot(OpenWorld3);
	}
    
    public void OpenOurGames()
    {
        Application.OpenURL("market://search?q=pub:SELRETOR");
    }
    
    /// <summary>
    /// The 1.2 second wait lets the opening animation play before the scene changes.
    /// </summary>
    private IEnumerator OpenLevelPack()
    {
        yield return new WaitForSeconds(1.2f);
        Application.LoadLevel("SelectLevel");    
    }
    private IEnumerator ReturnBackCoroutine()
    {
        // Once the message is opening or showing, further back presses do nothing, so repeated
        // presses cannot stack sounds.
        if (!ExitMessage.activeSelf && !ExitMessageOpening)
        {
            ExitMessageOpening = true;
			if(Sound.IsEnabled())
			GetComponent<AudioSource>().PlayOneShot(BackButton);
			
            yield return new WaitForSeconds(0.5f);
            ExitMessage.SetActive(true);    
            ExitMessageOpening = false;
        }
    
    }

	public void OpenOurLevels()
	{
		StaticParams.CurrentLevelListType=LevelListType.OwnLevels;
		// Pack 0 matches none of the pack colour sets in LoadLevelList, which then uses its
		// own-level colour.
		StaticParams.SelectedPack = 0;
		
		MainCanvas.GetComponent<Animation>().Play("OpenOurLevels");
		StartCoroutine(OpenLevelPack());
		
		if(Sound.IsEnabled())
		GetComponent<AudioSource>().PlayOneShot(OpenWorld3);
	}
}

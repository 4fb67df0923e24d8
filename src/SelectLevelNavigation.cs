/*
 * Handles navigation on the level select screen. Each pack switch writes the mode and pack into
 * StaticParams, hides the canvas and reloads SelectLevel after 0.4 seconds, so LoadLevelList
 * rebuilds for the new choice. Back plays a sound and loads MainMenu after 0.7 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SelectLevelNavigation : MonoBehaviour
{

    public AudioClip BackButton;
    public GameObject DeleteMessage;
    public GameObject Canvas;

    public void OpenLevelDeleteMessage()
    {
        DeleteMessage.SetActive(true);
    }

    public void OpenPack1()
    {
        StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
        StaticParams.SelectedPack = 1;
        // Setting both numbers to 1 makes ScrollingContent restore the saved position rather than
        // jump to a level.
        StaticParams.LastSelectedLevelNumber = 1;
        StaticParams.LevelNumber = 1;

        StartCoroutine(OpenPackCorutine());

    }

    public void OpenPack2()
    {
        StaticParams.CurrentLevelListType= LevelListType.BuildInLevels;
         StaticParams.SelectedPack = 2;
         StaticParams.LastSelectedLevelNumber = 1;
         StaticParams.LevelNumber = 1;

        StartCoroutine(OpenPackCorutine());
     
    }

    public void OpenPack3()
    {
        StaticParams.CurrentLevelListType= LevelListType.BuildInLevels;
        StaticParams.SelectedPack = 3;
        StaticParams.LastSelectedLevelNumber = 1;
        StaticParams.LevelNumber = 1;


        StartCoroutine(OpenPackCorutine());
   
    }
	
	public void OpenOurLevels()
    {
        StaticParams.CurrentLevelListType= LevelListType.OwnLevels;
        // Also called by SelectLevelDeleteLevel after a deletion, so the reload shows the
        // shortened list.
        StaticParams.SelectedPack = 0;
        StaticParams.LastSelectedLevelNumber = 1;
        StaticParams.LevelNumber = 1;

        StartCoroutine(OpenPackCorutine());
     
    }
	

    public void BackButtpn()
    {
        StartCoroutine(PushBackButton());
    }

    private IEnumerator PushBackButton()
    {
        if(Sound.IsEnabled())
        GetComponent<AudioSource>().PlayOneShot(BackButton);
        // The wait lets the back sound play before the scene changes.
        yield return new WaitForSeconds(0.7f);
        Application.LoadLevel("MainMenu");
    }


    private IEnumerator OpenPackCorutine()
    {
        Canvas.GetComponent<Animation>().Play("HideLevelSelect");
        yield return new WaitForSeconds(0.4f);
        Application.LoadLevel("SelectLevel");
    }
}

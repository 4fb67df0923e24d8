/*
 * One button in the level list, configured by LoadLevelList through SetupButton. Opening a level
 * waits 0.7 seconds for the sound, then stores the level number in StaticParams and loads Game.
 * Deleting stores the number as LevelForDelete and shows the confirm message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectlevelButton : MonoBehaviour
{
    public AudioClip OpenAnyLevel;
    public GameObject CheckIcon;
    public GameObject ButtonText;
    public GameObject DeleteButton;

    /// <summary>
    /// The level number for built-in lists, or the file index for own lists.
    /// </summary>
    private int LevelNumber;
    private int PackNumber;


    public void SetupButton(ButtonStates ButtonState,string ButtonName,Color ButtonColor,int levelNumber)
    {
        LevelNumber = levelNumber;
		ButtonText.GetComponent<Text>().text=ButtonName;
        
		transform.GetComponent<Image>().color = ButtonColor;
        if (ButtonState == ButtonStates.Closed)
        {
           // Disabling the Button component stops clicks on closed levels while the button keeps
           // its colour.
           transform.GetComponent<Button>().enabled=false; 
        }
        if (ButtonState == ButtonStates.Opened)
        {
            
        }
        if (ButtonState == ButtonStates.Completed)
        {
           CheckIcon.SetActive(true);
        }
		if (ButtonState == ButtonStates.Our)
        {
            DeleteButton.SetActive(true);
        }
    }

    public void DeleteLevel()
    {
        StaticParams.LevelForDelete = LevelNumber;
        GameObject.Find("Scripts").GetComponent<SelectLevelNavigation>().OpenLevelDeleteMessage();
    }

    public void OpenGame()
    {
        StartCoroutine(OpenGameCoroutine());
    }

    private IEnumerator OpenGameCoroutine()
    {
		if(Sound.IsEnabled())
        GetComponent<AudioSource>().PlayOneShot(OpenAnyLevel);
		
        yield return new WaitForSeconds(0.7f);
        if(StaticParams.CurrentLevelListType==LevelListType.BuildInLevels)
        {
            StaticParams.CurrentLevelType=LevelType.BuildInLevel;
            // LastSelectedLevelNumber is set equal here; ScrollingContent later jumps only if
            // LevelNumber has moved past it.
            StaticParams.LevelNumber =LevelNumber;  
            StaticParams.LastSelectedLevelNumber = LevelNumber;
            Application.LoadLevel("Game");
        }
		
		// A list type that is neither built-in nor own loads nothing.
		if(StaticParams.CurrentLevelListType==LevelListType.OwnLevels)
        {
            StaticParams.CurrentLevelType=LevelType.OwnLevel;
            StaticParams.LevelNumber =LevelNumber;  
            StaticParams.LastSelectedLevelNumber = LevelNumber;
            Application.LoadLevel("Game");
        }
    }

   
}

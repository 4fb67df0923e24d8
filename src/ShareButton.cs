/*
 * Opens the LevelBuilder scene after a 0.5 second sound delay, but only when the ConstructorOpen
 * pref is 1 or missing. The flag is read once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShareButton : MonoBehaviour
{
    public AudioClip OpenAnyLevel;
    public GameObject OpenedText;
    public GameObject ShareText1;
    public GameObject ShareText2;
     bool ConstructorOpen;

    void Start()
    {
        ChechkConstuctorStatus();
    }

    public void TryOpenConstructor()
    {
     if(ConstructorOpen)
     StartCoroutine(OpenConstructorCoroutine());
    }
    private void ChechkConstuctorStatus()
    {
        // Uses the same key and default as OurLevelButton, so both agree on whether the
        // constructor is open.
        if(PlayerPrefs.GetInt("ConstructorOpen",1)==1)
        {
              ConstructorOpen=true;
        
        }
        else
        {
              ConstructorOpen=false;
        }
    }
    private IEnumerator OpenConstructorCoroutine()
    {
        if (Sound.IsEnabled())
            GetComponent<AudioSource>().PlayOneShot(OpenAnyLevel);
        
        yield return new WaitForSeconds(0.5f);
         Application.LoadLevel("LevelBuilder");	    
    }
}

/*
 * Toggles the help panel: each call plays ShowHelp or HideHelp on the parent's Animation, plays
 * the matching clip if sound is on, and flips HelpShowed, which starts false so the first call
 * shows the panel.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour
{
    public AudioClip ShowHelp;
    public AudioClip HideHelp;
    private bool HelpShowed;

    public void SwitchHelpView()
    {
        if (HelpShowed)
        {
            transform.parent.GetComponent<Animation>().Play("HideHelp");
            if(Sound.IsEnabled())
            GetComponent<AudioSource>().PlayOneShot(HideHelp);
            HelpShowed = false;   
        }
        else
        {
            transform.parent.GetComponent<Animation>().Play("ShowHelp");
            if (Sound.IsEnabled())
            GetComponent<AudioSource>().PlayOneShot(ShowHelp);
            HelpShowed = true;
        }
    }
}

/*
 * Plays the hold, wrong-place, place and remove clips in the level builder, each only when sound
 * is enabled. Place and remove each use one fixed clip.
 */
using UnityEngine;

public class LevelBuilderFiguresSound : MonoBehaviour {
	
	public AudioClip PlaceFigure;
    public AudioClip RemoveFigure;
	public AudioClip HoldFigure;
	public AudioClip WrongPlace;
	
	public void PlayHoldSound(){
		if (Sound.IsEnabled()){
			
			GetComponent<AudioSource>().PlayOneShot(HoldFigure); 
		}
	}
	
	public void PlayWrongPlaceSound(){
		if (Sound.IsEnabled()){
			
			GetComponent<AudioSource>().PlayOneShot(WrongPlace); 
		}
	}

    public void PlayPlaceSound()
    {
        if (Sound.IsEnabled())
        {
            GetComponent<AudioSource>().PlayOneShot(PlaceFigure);
        }
    }

    public void PlayRemoveSound()
    {
        if (Sound.IsEnabled())
        {
            GetComponent<AudioSource>().PlayOneShot(RemoveFigure);
        }
    }
}

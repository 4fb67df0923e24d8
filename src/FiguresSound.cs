/*
 * Plays the figure hold, wrong-place, place and remove sounds, each only when Sound.IsEnabled
 * allows it.
 */
using UnityEngine;

public class FiguresSound : MonoBehaviour {

    public AudioClip[] PlaceFigure;
	public AudioClip HoldFigure;
	public AudioClip WrongPlace;
	
    public int CalcFiguresOnBoard()
    {
        GameObject fieldO = GameObject.Find("FiguresOnField");
        int count = 0;
        foreach (Transform child in fieldO.transform)
        {
            // Only children named exactly "Figure" are counted.
            if (child.name == "Figure") count++;
        }
        return count;
    }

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
            // The clip is chosen by how many figures are on the board, so two placed figures play
            // PlaceFigure[2].
            GetComponent<AudioSource>().PlayOneShot(PlaceFigure[CalcFiguresOnBoard()]);			
		}
	}

    public void PlayRemoveSound()
    {
        if (Sound.IsEnabled())
        {
            GetComponent<AudioSource>().PlayOneShot(PlaceFigure[CalcFiguresOnBoard()]);
        }
    }
}

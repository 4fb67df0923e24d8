/*
 * Toggles the global sound setting and plays the matching button animation; Start plays the
 * disable animation when sound is already off, so the button shows the saved state.
 */
using System.Collections;
using UnityEngine;

public class SoundButton : MonoBehaviour 
{
	public GameObject Canvas;
	
	
	public void Start()
	{
		if(!Sound.IsEnabled())
		{
			Debug.Log("ВОРК");
			Canvas.GetComponent<Animation>().Play("SoundButtonDisable");
		}
	}
	public void PushButton()
	{
		StartCoroutine( PushPlayButton());
	}
	
	public IEnumerator PushPlayButton()
	{
		if(Sound.IsEnabled())
		{
			Debug.Log("ВОРК2");
			Canvas.GetComponent<Animation>().Play("SoundButtonDisable");	
			Sound.Disable();		
		}
		else
		{
			Debug.Log("ВОРК3");
			Canvas.GetComponent<Animation>().Play("SoundButtonEnable");		
			Sound.Enable();
		}  
		
		yield return new WaitForSeconds(0.33f);	
	}
}

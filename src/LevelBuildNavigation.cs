/*
 * Plays button and clear-level clips on this object's AudioSource when sound is on; GoBack plays
 * the back clip and then loads MainMenu.
 */
using UnityEngine;
using System.Collections;

public class LevelBuildNavigation : MonoBehaviour {
	public AudioClip BackButton;
	public AudioClip OkButton;
	public AudioClip ClearLevel;

	public void TapClearLevelButton()
	{
		if (Sound.IsEnabled()) {
			this.GetComponent<AudioSource> ().PlayOneShot (ClearLevel);
		}
	}

	public void TapOkButton()
	{
		if (Sound.IsEnabled()) {
			this.GetComponent<AudioSource> ().PlayOneShot (OkButton);
		}
	}

	public void TapNoButton()
	{
		if (Sound.IsEnabled()) {
			this.GetComponent<AudioSource> ().PlayOneShot (BackButton);
		}
	}

	public void GoBack()
	{
		StartCoroutine (this.GoBackCoroutine ());
	}

	IEnumerator GoBackCoroutine()
	{
		if (Sound.IsEnabled()) {
			this.GetComponent<AudioSource> ().PlayOneShot (this.BackButton);
		}
		// Waiting half a second gives the back clip time to play before the scene load removes
		// this object.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel ("MainMenu");
	}
}

/*
 * Plays the message clip each time this object is enabled, if sound is on.
 */
using UnityEngine;

public class LevelBuildPlayMessageSound : MonoBehaviour {

	public AudioClip MessageSound;

	void OnEnable () 
	{
		if (Sound.IsEnabled()) {
			this.GetComponent<AudioSource> ().PlayOneShot (this.MessageSound);
		}
	}
}

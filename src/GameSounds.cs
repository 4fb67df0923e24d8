/*
 * Plays the new-game clip once at start when sound is enabled.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour {

    public AudioClip StartNewGame;

    void Start()
    {
        if (Sound.IsEnabled())
        {
            GetComponent<AudioSource>().PlayOneShot(StartNewGame);
        }
    }
}

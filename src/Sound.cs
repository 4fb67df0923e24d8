/*
 * Keeps the sound on/off setting in one PlayerPrefs key and caches it in a static field, so only
 * the first read goes to PlayerPrefs. Enable and Disable update both the stored key and the cache.
 */
using UnityEngine;

public class Sound : MonoBehaviour{

    /// <summary>
    /// Undefine means not yet read; IsEnabled loads from PlayerPrefs only in that state.
    /// </summary>
    private static SoundState State = SoundState.Undefine;

    public enum SoundState { Disabled = 0, Enabled = 1, Undefine = 2 }

    public static void Enable()
    {
        PlayerPrefs.SetInt("SoundEnabled", 1);
        State = SoundState.Enabled;
    }

    public static void Disable()
    {
        PlayerPrefs.SetInt("SoundEnabled", 0);
        State = SoundState.Disabled;
    }

    public static bool IsEnabled()
    {
        bool soundEnabled = false;
        if (State == SoundState.Undefine)
        {
            LoadSoundSetting();
        }
        if (State == SoundState.Enabled)
        {
            soundEnabled = true;
        }
        if (State == SoundState.Disabled)
        {
            soundEnabled = false;
        }
        return soundEnabled;
    }


    static void LoadSoundSetting()
    {
        // A missing key defaults to enabled and is written, so later loads agree.
        if (!PlayerPrefs.HasKey("SoundEnabled"))
        {
            PlayerPrefs.SetInt("SoundEnabled", 1);
            State = SoundState.Enabled;
        }
        else if (PlayerPrefs.GetInt("SoundEnabled") == 1)
        {
            State = SoundState.Enabled;
        }
        else
        {
            State = SoundState.Disabled;
        }
    }





}

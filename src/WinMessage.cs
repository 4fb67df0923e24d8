/*
 * When enabled, the win panel plays a sound if sound is on, shows an interstitial ad, copies the
 * game time into the panel and plays the show animation. It then records progress and picks a
 * message. The highest completed level per pack is stored in PlayerPrefs. Level 100 ends a pack,
 * which disables Next, and single levels disable Next too.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinMessage : MonoBehaviour
{
    public GameObject WinText;
    public GameObject NextLevel;
    public GameObject GameTimeText;
    public GameObject MessageTimeText;
    public AudioClip LevelWinSound;

    private void OnEnable()
    {
        if (Sound.IsEnabled())
        {
            GetComponent<AudioSource>().PlayOneShot(LevelWinSound);
        }

        AdMobWrapper.AdMobInterstitial.ShowById(0);

        MessageTimeText.GetComponent<Text>().text = GameTimeText.GetComponent<Text>().text;
        // Reset on each enable because the checks below may turn it off.
        NextLevel.GetComponent<Button>().interactable = true;
        GetComponent<Animation>().Play("ShowWinMessage");

        string saveString = "CompletedLevelNumber" + StaticParams.SelectedPack;
        // The key is built from the pack, e.g. "CompletedLevelNumber2"; the saved value only
        // rises, so replaying level 3 after finishing level 7 keeps 7.
        if (PlayerPrefs.GetInt(saveString) < StaticParams.LevelNumber)
        {
            PlayerPrefs.SetInt(saveString, StaticParams.LevelNumber);
        }

        if (StaticParams.LevelNumber < 100)
        {
            // The upper bound of the integer Random.Range is excluded, so the key is puzzlesolved0
            // through puzzlesolved4.
            WinText.GetComponent<Text>().text = Localisation.GetString("puzzlesolved" + Random.Range(0, 5));
        }

        if (StaticParams.LevelNumber == 100)
        {
            WinText.GetComponent<Text>().text = Localisation.GetString("packcomplete");
            NextLevel.GetComponent<Button>().interactable = false;
        }

        if (StaticParams.CurrentLevelType == LevelType.SingleLevel)
        {
            NextLevel.GetComponent<Button>().interactable = false;
        }
    }

    public void GoToMainMenu()
    {
        Application.LoadLevel("SelectLevel");
    }

    public void ReloadLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void GoToNextLevel()
    {
        // Increment before reloading; the static field keeps the new number across the load.
        StaticParams.LevelNumber++;
        Application.LoadLevel(Application.loadedLevel);
    }
}

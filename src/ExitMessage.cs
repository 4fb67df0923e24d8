/*
 * A pop-up dialog plays a show animation when enabled, and Escape, Yes or No can close it, quit
 * the application or load a scene. Yes and No play a sound if sound is on, wait half a second,
 * then run the ButtonActions value set for that button. Closing plays the hide animation and
 * deactivates the object 0.2 seconds later through a delayed CloseMessage call. The static
 * PreviousScene is shared by all instances: an OpenScene action sets it when leaving a scene, and
 * GoToPreviousScene reads it.
 */
using System.Collections;
using UnityEngine;

public class ExitMessage : MonoBehaviour
{
    public ButtonActions YesAction;
    public ButtonActions NoAction;
    public string YesDestinationScene;
    public string NoDestinationScene;
    public AudioClip BackButton;
    public AudioClip OpenAnyLevel;

    // The scene that a message last left through OpenScene, for GoToPreviousScene to return to.
    private static string PreviousScene;

    public enum ButtonActions
    {
        CloseMessage,
        OpenScene,
        GoToPreviousScene,
        ExitFromApplication
    }

    private void OnEnable()
    {
        GetComponent<Animation>().Play("ShowExitMessage");
    }

    private void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape)) return;
        GetComponent<Animation>().Play("HideExitMessage");
        // The delay lets the hide animation run before CloseMessage deactivates the object.
        Invoke("CloseMessage", 0.2f);
    }

    #region Точки входа в скрипт

    public void ClickYes()
    {
        StartCoroutine(ClickYesCoroutine());
    }

    private IEnumerator ClickYesCoroutine()
    {
        if (Sound.IsEnabled())
        {
            GetComponent<AudioSource>().PlayOneShot(OpenAnyLevel);
        }

        // The half-second wait gives the click sound time to play before the chosen action runs.
        yield return new WaitForSeconds(0.5f);

        // These are separate ifs, but YesAction holds one value, so exactly one branch runs.
        if (YesAction == ButtonActions.CloseMessage)
        {
            GetComponent<Animation>().Play("HideExitMessage");
            Invoke("CloseMessage", 0.2f);
        }

        if (YesAction == ButtonActions.ExitFromApplication)
        {
            Application.Quit();
        }

        if (YesAction == ButtonActions.GoToPreviousScene)
        {
            Application.LoadLevel(PreviousScene);
        }

        if (YesAction == ButtonActions.OpenScene)
        {
            // The current scene is recorded before loading so a dialog in the next scene can
            // return here; the field is static, so it keeps its value across the load.
            PreviousScene = Application.loadedLevelName;
            Application.LoadLevel(YesDestinationScene);
        }
    }

    public void ClickNo()
    {
        StartCoroutine(ClickNoCoroutine());
    }

    private IEnumerator ClickNoCoroutine()
    {
        if (Sound.IsEnabled())
        {
            GetComponent<AudioSource>().PlayOneShot(BackButton);
        }

        yield return new WaitForSeconds(0.5f);

        if (NoAction == ButtonActions.CloseMessage)
        {
            GetComponent<Animation>().Play("HideExitMessage");
            Invoke("CloseMessage", 0.2f);
        }

        if (NoAction == ButtonActions.ExitFromApplication)
        {
            Application.Quit();
        }

        if (NoAction == ButtonActions.GoToPreviousScene)
        {
            Application.LoadLevel(PreviousScene);
        }

        if (NoAction == ButtonActions.OpenScene)
        {
            // Mirrors the Yes path: the scene being left is stored for a later GoToPreviousScene.
            PreviousScene = Application.loadedLevelName;
            Application.LoadLevel(NoDestinationScene);
        }
    }

    #endregion


    /// <summary>
    /// Скрывает окно. Используется как Invoke.
    /// </summary>
    private void CloseMessage()
    {
        gameObject.SetActive(false);
    }
}

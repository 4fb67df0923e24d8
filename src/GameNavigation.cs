using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Back key and back button both open the exit dialog after a short sound, but never while the win
/// or exit dialog is shown.
/// </summary>
public class GameNavigation : MonoBehaviour
{
    public GameObject WinMessage;
    public GameObject ExitMessage;
    public AudioClip BackButton;
    private bool ExitMessageOpening;

    // Отслижем нажатие клавиши
    void Update()
    {
        // если нажата клавиша "эскейп" и не выведен диалог выиграша и диалог выхода
        if (Input.GetKeyDown(KeyCode.Escape) &&
            WinMessage.activeSelf == false &&
            ExitMessage.activeSelf == false)
        {
            StartCoroutine(ReturnBackCoroutine());
        }
    }

    // функция для перехода в предыдущий экран
    public void ReturnBack()
    {
        // если не выведен текст победы или меню выхода
        if (!WinMessage.activeSelf &&
            !ExitMessage.activeSelf)
        {
            StartCoroutine(ReturnBackCoroutine());
        }
    }

    // Перехог в предыдущий экран со звуком
    IEnumerator ReturnBackCoroutine()
    {
        // While the dialog is opening, another press does nothing.
        if (ExitMessageOpening) yield break;
        ExitMessageOpening = true;
        if (Sound.IsEnabled())
        {
            // проигрывае звук
            GetComponent<AudioSource>().PlayOneShot(BackButton); 
        }
        // ждем полсекунды
        yield return new WaitForSeconds(0.5f);
        ExitMessage.SetActive(true);
        ExitMessageOpening = false;
    }
}

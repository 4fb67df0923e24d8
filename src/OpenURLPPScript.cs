/*
 * Opens a fixed privacy policy page through Application.OpenURL.
 */
using UnityEngine;

public class OpenURLPPScript : MonoBehaviour
{
    public void OpenURL()
    {
        Application.OpenURL("http://www.privacy-site.example/privacypolicy.php");
    }
}

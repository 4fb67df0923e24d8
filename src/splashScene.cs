/*
 * Waits three seconds once the splash scene starts, then replaces it with the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class splashScene : MonoBehaviour {
    void Start() {
        StartCoroutine(Run());
    }
    
    IEnumerator Run() {
        // Simple 3 second delay
        yield return new WaitForSeconds(3f);
        // Loading by name requires MainMenu in the build's scene list.
        SceneManager.LoadScene("MainMenu");
    }
}

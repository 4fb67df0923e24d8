/*
 * Loads MainMenu two seconds after start; Invoke finds LoadMainMenu by its name string.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{
 
    void Start() 
	{
		Invoke("LoadMainMenu", 2f);	
	}

	private void LoadMainMenu() 
	{
        Application.LoadLevel("MainMenu");
	}
}

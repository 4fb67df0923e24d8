/*
 * Counts every file in the persistent data folder at start and shows the too-many-levels message
 * at 100 or more; GoToMainMenu loads the MainMenu scene.
 */
using UnityEngine;
using System.IO;	// add to use Directory class

public class LevelBuildLevelCountChecker : MonoBehaviour {

	public GameObject ToManyLevelMessage;

	void Start () 
	{
		if (this.CountSaveLevels () >= 100) 
		{
			this.ToManyLevelMessage.SetActive (true);
		}
	}

	public int CountSaveLevels()
	{
		return Directory.GetFiles(Application.persistentDataPath+"/").Length;
	}

	public void GoToMainMenu()
	{
		Application.LoadLevel ("MainMenu");
	}
}

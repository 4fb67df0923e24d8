/*
 * Okay stores acceptance in PlayerPrefs, disables the button, waits one second, then loads scene
 * index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadGameAfterPP : MonoBehaviour {

	public Button ppB;

	public void Okay(){

		PlayerPrefs.SetInt ("Accepted", 1);
		StartCoroutine (WaitPPAndLoad());
	}

	IEnumerator WaitPPAndLoad(){

		ppB.interactable = false;

		yield return new WaitForSeconds (1f);

		Application.LoadLevel (1);
	}
}

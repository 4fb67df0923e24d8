using UnityEngine;

public class isPrivacyPolicyAccepted : MonoBehaviour {


	public LoadGameAfterPP loadGameAfterPP;
	public GameObject PP;

	// Use this for initialization
	void Start () {

		if (!PlayerPrefs.HasKey ("Accepted")) 
		{
			PlayerPrefs.SetInt ("Accepted", 0);
		}

		// Only a stored 1 skips the policy page; it then hides it and loads scene 1.
		if (PlayerPrefs.GetInt ("Accepted") == 1) {
			
			PP.SetActive (false);
			Application.LoadLevel (1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}

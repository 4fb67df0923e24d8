/*
 * While the input field is focused, copies its text into this label, cuts the input to 10
 * characters, and shows the localised "levelname" text when the input is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNameOnTop : MonoBehaviour {

	public GameObject TextInField;
	public GameObject InputField;

	void Update () 
	{
		if (InputField.GetComponent<InputField> ().isFocused) 
		{
			// The length is read from the displayed Text, and the cut is written back to the
			// InputField itself.
			if (TextInField.GetComponent<Text> ().text.Length > 10)
			{
				InputField.GetComponent<InputField> ().text = TextInField.GetComponent<Text> ().text.Substring (0, 10);
			}
				this.gameObject.GetComponent<Text> ().text = InputField.GetComponent<InputField> ().text;

			if (InputField.GetComponent<InputField> ().text == string.Empty) 
			{
				this.gameObject.GetComponent<Text> ().text = Localisation.GetString("levelname");
			}
		}
	}
}

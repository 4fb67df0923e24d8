using UnityEngine;

/// <summary>
/// Shows the current level number once when the scene starts.
/// </summary>
public class LevelNumber : MonoBehaviour {

	void Start () {
        // задает внутриигровой номер текущего уровняю
        gameObject.GetComponent<UnityEngine.UI.Text>().text = StaticParams.LevelNumber.ToString();
	}
}

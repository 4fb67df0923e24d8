using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class LevelBuildLevelName : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

public class GearRotator : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // Turns by a fixed half degree per frame, so the speed follows the frame rate.
        transform.Rotate(0,0,-0.5f);
	}
}

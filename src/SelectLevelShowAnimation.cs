/*
 * Plays ShowLevelSelect on this object's Animation every time it is enabled.
 */
using UnityEngine;

public class SelectLevelShowAnimation : MonoBehaviour 
{
	void OnEnable () 
	{
	GetComponent<Animation>().Play("ShowLevelSelect");	
	}
}

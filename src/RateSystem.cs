/*
 * Shows LikeMessage on set launches, counted in the GameLaunch pref.
 */
using UnityEngine;

public class RateSystem : MonoBehaviour 
{
	public GameObject LikeMessage;
	public void RateGame () 
	{
		
         Application.OpenURL("market://details?id=com.syladex.pentapuzzle");
	}
	
	void Start () 
	{
		rateSystem();	
	}

	private void rateSystem ()
	{
			// From 0, the first two launches add 2 each. The third launch hits 5, shows the
			// message and ends at 7. Later launches add 1 until the sixteenth hits 20, shows the
			// message again and leaves 21, after which nothing changes.
			if(PlayerPrefs.GetInt("GameLaunch")<5)
			{
			PlayerPrefs.SetInt("GameLaunch",PlayerPrefs.GetInt("GameLaunch")+1);	
			} 
			if(PlayerPrefs.GetInt("GameLaunch")==5)
			{
			ShowRateMessage();
			PlayerPrefs.SetInt("GameLaunch",PlayerPrefs.GetInt("GameLaunch")+1);
			}
			
			if(PlayerPrefs.GetInt("GameLaunch")<20)
			{
			PlayerPrefs.SetInt("GameLaunch",PlayerPrefs.GetInt("GameLaunch")+1);	
			} 
			if(PlayerPrefs.GetInt("GameLaunch")==20)
			{
			ShowRateMessage();
			PlayerPrefs.SetInt("GameLaunch",PlayerPrefs.GetInt("GameLaunch")+1);
			}
		
	}
	
	private void ShowRateMessage()
	{
		LikeMessage.SetActive(true);
	}
}

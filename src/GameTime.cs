/*
 * Shows the time since the level loaded as minutes and seconds, updated every frame.
 */
using UnityEngine;

public class GameTime : MonoBehaviour {

    // Update is called once per frame
    void Update () {

        ShowTime();
	
	}


    void ShowTime()
    {
        float m, s, h;

        h = Mathf.Floor((Time.timeSinceLevelLoad / 3600));
        // Whole hours are taken out of the minutes, so 3725 s gives h 1, m 2, s 5, shown as
        // "02:05".
        m = Mathf.Floor((Time.timeSinceLevelLoad / 60)) - h * 60;
        s = Mathf.Floor(Time.timeSinceLevelLoad) - h * 3600 - m * 60;
        gameObject.GetComponent<UnityEngine.UI.Text>().text = m.ToString("00") + ":" + s.ToString("00");
    }
}

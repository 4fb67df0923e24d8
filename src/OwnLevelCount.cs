/*
 * Shows the number of files in the persistent data folder, the same count LoadLevelList uses for
 * own levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class OwnLevelCount : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<Text>().text=CountSaveLevels().ToString();
    }

    public int CountSaveLevels()
    {
        return System.IO.Directory.GetFiles(Application.persistentDataPath + "/").Length;
    }
	
}

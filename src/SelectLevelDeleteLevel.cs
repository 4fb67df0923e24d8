/*
 * Confirm dialog for deleting an own level: it deletes the file at index
 * StaticParams.LevelForDelete in the data folder, then reloads the list.
 */
using UnityEngine;

public class SelectLevelDeleteLevel : MonoBehaviour
{
    public GameObject Scripts;

    public void CloseMessage()
    {
        gameObject.SetActive(false);
    }


    public void DeleteLevel()
    {
        System.IO.File.Delete(System.IO.Directory.GetFiles(Application.persistentDataPath + "/")[StaticParams.LevelForDelete]);
		
		Scripts.GetComponent<SelectLevelNavigation>().OpenOurLevels();
    }
}

using UnityEngine;

/// <summary>
/// Removes every placed figure in the builder.
/// </summary>
public class LevelBuildClearLevl : MonoBehaviour {

    public GameObject FiguresOnField;
	
    // функция для чистки игрового поля
    public void ClearLevel()
    {
        // уничтожаем все Instantiat-нутые фигуры
        foreach (Transform o in FiguresOnField.transform)
        {
            // Destroy takes effect at the end of the frame, so iterating the children while
            // destroying them is fine.
            Destroy(o.gameObject);
        }
    }
}

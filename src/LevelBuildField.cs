using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builder field: all 10×10 cells open and empty, so any figure can be placed anywhere.
/// </summary>
public class LevelBuildField : MonoBehaviour
{

    public GameObject GameField;
    public GameObject GroundBlock;
    public GameObject GroundBlockClosed;

    public GameObject[,] GameFieldMatrix;
    public int[,] GameFieldFillMatrix;

    private int XSize = 10;
    private int YSize = 10;

    /// <summary>
    /// Building in Awake lets figures read the fill matrix in their Start.
    /// </summary>
    void Awake() //делается ДО любых Start()
    {
        BuildGameField();
    }
    
    // Строим игровое поле
    private void BuildGameField()
    {
        // инициализируем пустыми значениями матрицу 
        GameFieldMatrix = new GameObject[XSize, YSize];
        GameFieldFillMatrix = new int[XSize, YSize];
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
                // создаем блок
                GameFieldMatrix[x, y] = Instantiate(GroundBlock);

                GameFieldFillMatrix[x, y] = 0;

                // задаем объекту имя
                GameFieldMatrix[x, y].name = "x_" + x + "_y_" + y;

                // размещаем объект в сетке поля
                GameFieldMatrix[x, y].transform.parent = GameField.transform;
                GameFieldMatrix[x, y].transform.rotation = GameField.transform.rotation;
                GameFieldMatrix[x, y].transform.localPosition = new Vector3(x, y, 0);
                GameFieldMatrix[x, y].transform.localScale = new Vector3(1, 1, 1);

                // задаем значение coords на объектах
                GameFieldMatrix[x, y].transform.gameObject.GetComponent<GroundBlockControl>().coords = new Vector2(x,y);

            }
        }
    }


    // функция для чистки матрицы игрового поля. Вызывается при загрузке уровней
    public void ClearGameFieldFillMatrix()
    {
        GameFieldFillMatrix = new int[XSize, YSize];
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
                GameFieldFillMatrix[x, y] = 0;
            }
        }
    }
}

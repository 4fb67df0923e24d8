using System.IO;
using UnityEngine;

/// <summary>
/// Loads the level grid, builds the 10×10 field and checks whether every open cell is filled.
/// </summary>
public class GameFieldControl : MonoBehaviour
{
    public GameObject GameField;
    public GameObject WinMessage;
    public GameObject GroundBlock;
    public GameObject GroundBlockClosed;

    public GameObject[,] GameFieldMatrix;
    public int[,] GameFieldFillMatrix;
    
    public int[,] LoadedLevelMatrix;

    private int XSize = 10;
    private int YSize = 10;
    
    void Awake()
    {
        if (StaticParams.CurrentLevelType == LevelType.BuildInLevel) LoadPackLevel();
        if (StaticParams.CurrentLevelType == LevelType.OwnLevel) LoadUserLevel();
        // Runs in Awake so the fill matrix exists before figures read it in their Start.
        BuildGameField();
    }

    // Загружаем в матрицу занятые клетки с сохраненного уровня
    public void LoadUserLevel()
    {
        LoadedLevelMatrix = new int[XSize, YSize];

        print(GameStaticValues.CurrentLevelURI);

        //загружаем файл уровня  
        string[] allText = File.ReadAllText(Directory.GetFiles(Application.persistentDataPath + "/")[StaticParams.LevelNumber]).Split('\n');

        // пикселизирем и разбиваем строки на цифры
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
                // Each grid line holds one digit per cell; a line shorter than 10 characters or a
                // non-digit makes the load throw.
                LoadedLevelMatrix[x, y] = int.Parse(allText[y].Substring(x, 1));
            }
        }
    }

    // Загружаем в матрицу занятые клетки с сохраненного уровня
    public void LoadPackLevel()
    {
        LoadedLevelMatrix = new int[XSize, YSize];

        // загружаем из ресурсов файл, разбиваем по строчкам
        TextAsset textAsset = Resources.Load(StaticParams.LevelPath + StaticParams.SelectedPack + "/" + StaticParams.LevelNumber) as TextAsset;
        string[] allText = textAsset.text.Split('\n');

        // пикселизирем и разбиваем строки на цифры
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
                LoadedLevelMatrix[x, y] = int.Parse(allText[y].Substring(x, 1));
            }
        }
    }

    // Строим игровое поле
    private void BuildGameField()
    {
        GameFieldMatrix = new GameObject[XSize, YSize];
        GameFieldFillMatrix = new int[XSize, YSize];
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
                // Only 0 and 1 make a block; any other value leaves the slot null and the naming
                // below throws.
                if (LoadedLevelMatrix[x, y] == 0)
                {
                    // создаем блок
                    GameFieldMatrix[x, y] = Instantiate(GroundBlock);
                    GameFieldFillMatrix[x, y] = 0;
                }
                if (LoadedLevelMatrix[x, y] == 1)
                {
                    // создаем блок
                    GameFieldMatrix[x, y] = Instantiate(GroundBlockClosed);
                    // Closed cells start filled, so figures can never be placed on them.
                    GameFieldFillMatrix[x, y] = 1;
                }
              
                // задаем объекту имя
                GameFieldMatrix[x, y].name = "x_" + x + "_y_" + y;

                // размещаем объект в сетке поля
                GameFieldMatrix[x, y].transform.parent = GameField.transform;
                GameFieldMatrix[x, y].transform.rotation = GameField.transform.rotation;
                GameFieldMatrix[x, y].transform.localPosition = new Vector3(x, y, 0);
                GameFieldMatrix[x, y].transform.localScale = new Vector3(1, 1, 1);
                // задаем значение coords на объектах
                GameFieldMatrix[x, y].transform.GetComponent<GroundBlockControl>().coords = new Vector2(x, y);
            }
		}
    }

    // Проверяем факт окончания уровня
    public void CheckLevelComplete()
    {
        int RightFill = 0;
        int NotFill = 0;
        // Проверяем все совпали ли поставленые блоки с требуемыми 
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
              
                // Only open cells count toward the win; the level is complete when none of them is
                // free.
                if (LoadedLevelMatrix[x, y] == 0)
                {
                    // если нужная клетка заполнена
                    if (GameFieldFillMatrix[x, y] == 1) RightFill += 1;
                    // если нужная клетка не заполнена
                    if (GameFieldFillMatrix[x, y] == 0) NotFill += 1;
                }
            }
        }

        // выводим диалог победы
        if (NotFill == 0) WinMessage.SetActive(true);
    }
}

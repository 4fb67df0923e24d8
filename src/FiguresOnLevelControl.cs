using System.IO;
using UnityEngine;

public class FiguresOnLevelControl : MonoBehaviour {

    [HideInInspector]
    public int[] LoadedLevelFigures;
    public GameObject[] Figures;
    public GameObject FigurePlaces;

	void Start ()
    {
        if (StaticParams.CurrentLevelListType == LevelListType.BuildInLevels) LoadPackLevelFigures();
        if (StaticParams.CurrentLevelListType == LevelListType.OwnLevels) LoadUserLevelFigures();
	}

    public void InstantiateFigures()
    {
        // создаем обьекты заготовки фигур
        int _FNumber = LoadedLevelFigures.Length;
        Vector3[] v = new Vector3[_FNumber];
        Vector3[] s = new Vector3[_FNumber];
        for (int i = 0; i < _FNumber; i++) 
        {
            // Slots come from a child named by the count, so 3 figures use "3Figure" and its first
            // three children.
            v[i] = FigurePlaces.transform.Find(_FNumber + "Figure").transform.GetChild(i).transform.position;
            s[i] = FigurePlaces.transform.Find(_FNumber + "Figure").transform.GetChild(i).transform.localScale;
            // Moving z by -5 puts the figures in front of the slot objects.
            v[i] += new Vector3(0, 0, -5);
        }
        int count = 0;
        foreach (int x in LoadedLevelFigures)
        {
            // Each stored number is used as an index into Figures, in file order.
            GameObject o = Instantiate(Figures[x]);
            o.transform.position = v[count];
            o.transform.localScale = s[count];
            count++;
        }
    }

    public void LoadUserLevelFigures()
    {
        // загружаем массив фигур для мода уровней
        string [] str = File.ReadAllText(Directory.GetFiles(Application.persistentDataPath + "/")[StaticParams.LevelNumber]).Split('\n');

        int _FNumber = int.Parse(str[10]);
        LoadedLevelFigures = new int[_FNumber];
        for (int i = 0; i < _FNumber; i++)
        {
            LoadedLevelFigures[i] = int.Parse(str[11 + i]);
        }
        InstantiateFigures();
    }

    public void LoadPackLevelFigures()
    {
        // загружаем массив фигур для стандартных уровней
        TextAsset textAsset = Resources.Load(StaticParams.LevelPath + StaticParams.SelectedPack + "/" + StaticParams.LevelNumber) as TextAsset;
        string[] str = textAsset.text.Split('\n');

        int _FNumber = int.Parse(str[10]);
        LoadedLevelFigures = new int[_FNumber];
        for (int i = 0; i < _FNumber; i++)
        {
            LoadedLevelFigures[i] = int.Parse(str[11 + i]);
        }
        InstantiateFigures();
    }

}

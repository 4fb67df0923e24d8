/*
 * Writes the built level to a file named after the level name text in the persistent data folder.
 * SaveLevel refuses with a message when there are 100 or more files, when the field is empty, or
 * when the name already exists, is empty or is unusable. Otherwise it encodes the 10 by 10 fill
 * matrix and the names of the figures under FiguresOnField, writes the file, clears its buffers
 * and shows the saved message.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class LevelBuildSaveLevel : MonoBehaviour {

	private int XSize = 10;
	private int YSize = 10;

	public GameObject MessageFieldClear;
	public GameObject MessageLevelNameIsClear;
	public GameObject MessageLevelExist;
	public GameObject MessageLevelSaved;
	public GameObject MessageToManyLevel;

	public GameObject LevelNameObject;
	public GameObject LevelBuildField;
	public GameObject FiguresOnField;
	public List<string> FiguresOnFieldNames;

	/// <summary>
	/// FileContent, FiguresCount and FiguresOnFieldNames build up during one save;
	/// InitLevelSaveParams empties them after the write.
	/// </summary>
	private string FileContent;
	private int FiguresCount;

	public int CountSaveLevels()
	{
		return Directory.GetFiles(Application.persistentDataPath+"/").Length;
	}

	public bool FileNameExist()
	{
		string FileName = LevelNameObject.GetComponent<UnityEngine.UI.Text> ().text;
		return File.Exists (Application.persistentDataPath + "/" + FileName);
	}

	public bool GameFieldIsClear()
	{
		bool ClearField = true;
		int i = 0;
		int[,] GameFieldFillMatrix = this.LevelBuildField.GetComponent<LevelBuildField>().GameFieldFillMatrix;

		for (int YIndex = 0; YIndex < YSize; YIndex++) 
		{
			for (int XIndex = 0; XIndex < XSize; XIndex++) 
			{
				// Sums the cells, so any positive total means some cell is covered by a figure.
				i += GameFieldFillMatrix[XIndex, YIndex];
			}
		}
		if (i > 0) 
		{
			ClearField = false;
		}
		return ClearField;
	}

	public void SaveLevel()
	{
		// At 100 saved levels shows the warning and saves no more.
		if (this.CountSaveLevels () >= 100) {
			this.MessageToManyLevel.SetActive (true);
			return;
		}
		if (this.GameFieldIsClear ()) 
		{
			this.MessageFieldClear.SetActive (true);
			return;
		}

		if (this.FileNameExist ()) 
		{
			this.MessageLevelExist.SetActive (true);
			return;
		}

		if (this.LevelNameObject.GetComponent<UnityEngine.UI.Text> ().text == string.Empty) 
		{
			this.MessageLevelNameIsClear.SetActive (true);
			return;
		}

		string FileName = this.LevelNameObject.GetComponent<UnityEngine.UI.Text> ().text;

		string filepath = Application.persistentDataPath + "/" + FileName;

		// A name with a folder part or a character that no file name takes would be written
		// outside the save folder or fail, so it is refused as an unusable name.
		if (FileName.IndexOfAny (Path.GetInvalidFileNameChars ()) >= 0 || Path.GetFileName (Path.GetFullPath (filepath)) != FileName) 
		{
			this.MessageLevelNameIsClear.SetActive (true);
			return;
		}

		int[,] GameFieldFillMatrix = this.LevelBuildField.GetComponent<LevelBuildField> ().GameFieldFillMatrix;

		for (int YIndex = 0; YIndex < YSize; YIndex++) 
		{
			for (int XIndex = 0; XIndex < XSize; XIndex++) 
			{
				int value = 0;
				// Cells are inverted: 0 is written as 1, and 1 or any other value as 0. Each Y row
				// gives 10 digits and a newline, so a row with blocks at x 0 and 1 becomes
				// "0011111111".
				if (GameFieldFillMatrix [XIndex, YIndex] == 0)
				{
					value = 1;
				}
				if (GameFieldFillMatrix [XIndex, YIndex] == 1)
				{
					value = 0;
				}

				FileContent += value;
			}
			FileContent += "\n";
		}
		foreach(Transform child in FiguresOnField.transform)
		{
			FiguresCount += 1;
			FiguresOnFieldNames.Add(child.gameObject.name);
		}	
		// The grid is followed by the figure count and then one name per line.
		FileContent +=  FiguresCount.ToString () + "\n";
		foreach(string FigureName in FiguresOnFieldNames)
		{
			FileContent += FigureName + "\n";
		}

		File.WriteAllText (filepath, FileContent);
		InitLevelSaveParams ();
		MessageLevelSaved.SetActive (true);
	}

	public void InitLevelSaveParams()
	{
		FileContent = string.Empty;
		FiguresCount = 0;
		FiguresOnFieldNames.Clear ();
	}
}

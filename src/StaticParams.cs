/*
 * Static level-selection state that outlives scene loads: the selected pack, level numbers and the
 * level path prefix.
 */
using UnityEngine;

public static class StaticParams
{ 
	public static LevelType CurrentLevelType;
	public static LevelListType CurrentLevelListType;
	public static int LevelForDelete;
    public static int SelectedPack = 1;
	public static int LevelNumber = 2;
	public static int LastSelectedLevelNumber = 1; 
	public static string LevelPath = "Levels/Pack";
}

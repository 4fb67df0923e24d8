/*
 * Holds a static cell grid and a persistent storage path.
 */
using UnityEngine;

public static class GameStaticValues
{
    public static int[,] GameFieldFilledCells;

    public static string CurrentLevelURI = Application.persistentDataPath + "/777";

}

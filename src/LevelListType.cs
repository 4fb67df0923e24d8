/// <summary>
/// Which list the level select screen shows: a built-in pack or the own levels.
/// </summary>
public enum LevelListType
{
    BuildInLevels,
    OwnLevels
}

/// <summary>
/// Where the level being played comes from.
/// </summary>
public enum LevelType
{
    BuildInLevel,
    OwnLevel,
    SingleLevel
}

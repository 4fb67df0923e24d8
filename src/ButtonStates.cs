/// <summary>
/// State of a level button in the level list.
/// </summary>
public enum ButtonStates
{
    Closed,
    Opened,
    Completed,
    Our
}

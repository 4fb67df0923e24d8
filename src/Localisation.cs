using System.Collections.Generic;

/// <summary>
/// Texts of the game by key; one English table.
/// </summary>
public static class Localisation
{
    private static Dictionary<string, string> Strings = new Dictionary<string, string>
    {
        { "level", "Level" },
        { "levelname", "Level name" },
        { "puzzlesolved0", "Well done!" },
        { "puzzlesolved1", "Great!" },
        { "puzzlesolved2", "Excellent!" },
        { "puzzlesolved3", "Brilliant!" },
        { "puzzlesolved4", "Perfect!" },
        { "packcomplete", "Pack complete!" }
    };

    // An unknown key comes back as it is.
    public static string GetString(string key)
    {
        string value;
        if (Strings.TryGetValue(key, out value))
        {
            return value;
        }
        return key;
    }
}

// The host's part: starts the game at scene 0 (or the named one) and reads commands from standard
// input, one a line, as the README's command table lists them.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Scene builders must be registered before LoadScene can look a scene up; Register returns
        // early on repeat calls.
        Scenes.Register();
        try
        {
            // A first argument names the scene to start. An ArgumentException from LoadScene is
            // printed and ends Main before any input is read.
            if (args.Length > 0) Engine.LoadScene(args[0]);
            else Engine.LoadScene(0);
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message);
            return;
        }
        string line;
        // QuitRequested is tested before each read, so a quit raised while the last command ran
        // stops the loop without waiting for another line. End of input or a "quit" command also
        // stops it.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Execute(line)) break;
        }
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Execute(string line)
    {
        // RemoveEmptyEntries makes runs of spaces act as one, and a blank or all-space line yields
        // no words and is skipped.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    // A missing word throws IndexOutOfRangeException and a bad number throws
                    // FormatException; the catch below turns both into "cannot read" and the loop
                    // goes on.
                    Engine.Run(Number(words[1]));
                    return true;
                case "touch":
                    // Enum.Parse ignores case here, so "began" matches; an unknown phase name
                    // throws ArgumentException, which is also caught below. The input is set
                    // first, then one frame runs with it.
                    Engine.SetTouch(Enum.Parse<TouchPhase>(words[1], true), new Vector2(Number(words[2]), Number(words[3])));
                    Engine.Frame();
                    return true;
                case "mouse":
                    // Any word other than down or up breaks out of the switch to the "cannot read"
                    // message.
                    if (words[1] != "down" && words[1] != "up") break;
                    Engine.SetMouse(words[1] == "down", new Vector3(Number(words[2]), Number(words[3]), 0));
                    Engine.Frame();
                    return true;
                case "key":
                    Engine.SetKey(Enum.Parse<KeyCode>(words[1], true));
                    Engine.Frame();
                    return true;
                case "click":
                    Button button = Component<Button>(words[1]);
                    if (button == null) return true;
                    // A button that is disabled, not interactable or inactive gets no onClick, yet
                    // a plain frame still runs, so each click command advances exactly one frame
                    // either way.
                    if (button.enabled && button.interactable && button.gameObject.activeInHierarchy) Engine.Frame(button.onClick.Invoke);
                    else Engine.Frame();
                    return true;
                case "type":
                    InputField field = Component<InputField>(words[1]);
                    if (field == null) return true;
                    // The text is cut from the raw line, so inner spaces survive: "type Name ab
                    // c" gives rest "Name ab  c", which is longer than "Name", so the text is "ab
                    // c". "type Name" alone gives "".
                    string rest = line.Trim().Substring(words[0].Length).Trim();
                    Engine.Type(field, rest.Length > words[1].Length ? rest.Substring(words[1].Length + 1) : "");
                    Engine.Frame();
                    return true;
                case "show":
                    if (words.Length == 1)
                    {
                        foreach (GameObject root in Engine.Roots) Show(root, 0);
                        return true;
                    }
                    GameObject shown = Find(words[1]);
                    if (shown != null) Show(shown, 0);
                    else Console.WriteLine("no object at " + words[1]);
                    return true;
            }
            // Reached through the break in the mouse case or through a command word that no case
            // matches.
            Console.WriteLine("cannot read: " + line);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("cannot read: " + line);
        }
        return true;
    }

    private static float Number(string word)
    {
        // Invariant culture makes "1.5" read the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static T Component<T>(string path) where T : class
    {
        GameObject o = Find(path);
        // A missing object or component prints one line and yields null, which the callers treat
        // as a finished command.
        T component = o == null ? null : o.GetComponent<T>();
        if (component == null) Console.WriteLine("no " + typeof(T).Name + " at " + path);
        return component;
    }

    /// <summary>Names joined by '/': the first found with GameObject.Find, each next among the children; a number picks the child at that index.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // For "Canvas/2/Text": Canvas is found with GameObject.Find, then its child at index 2,
        // then that child's child named Text. A word that parses as an integer is always read as
        // an index. An index past childCount, or an unknown name, ends the walk with null.
        GameObject o = GameObject.Find(names[0]);
        for (int i = 1; i < names.Length && o != null; i++)
        {
            Transform t = o.transform;
            Transform next = int.TryParse(names[i], out int index) ? (index < t.childCount ? t.GetChild(index) : null) : t.Find(names[i]);
            o = next == null ? null : next.gameObject;
        }
        return o;
    }

    private static void Show(GameObject o, int depth)
    {
        // An inactive object is left out together with its whole subtree.
        if (!o.activeInHierarchy) return;
        string line = new string(' ', depth * 2) + o.name + " " + o.transform.position;
        SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
        Image image = o.GetComponent<Image>();
        // A SpriteRenderer's sprite takes precedence; the Image's sprite is used only when there
        // is no renderer or the renderer has no sprite.
        Sprite sprite = renderer != null && renderer.sprite != null ? renderer.sprite : image != null ? image.sprite : null;
        if (sprite != null) line += " " + sprite.name;
        // The colour is printed only when it differs from white.
        if (image != null && !image.color.Equals(Color.white)) line += " " + image.color;
        int turned = Turned(o.transform.rotation);
        if (turned != 0) line += " turned " + turned;
        Text text = o.GetComponent<Text>();
        TextMesh mesh = o.GetComponent<TextMesh>();
        if (text != null) line += " \"" + text.text + "\"";
        if (mesh != null) line += " \"" + mesh.text + "\"";
        Button button = o.GetComponent<Button>();
        if (button != null && (!button.enabled || !button.interactable)) line += " [not interactable]";
        Console.WriteLine(line);
        foreach (Transform child in o.transform) Show(child.gameObject, depth + 1);
    }

    /// <summary>The turn about z in whole degrees, -180..180.</summary>
    private static int Turned(Quaternion q)
    {
        // atan2 of these terms gives the rotation about z. For 90° about z, w = z = √½ and x = y =
        // 0, so atan2(1, 0) = π/2, which is printed as 90.
        double radians = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.y * q.y + q.z * q.z));
        return (int)Math.Round(radians * 180 / Math.PI);
    }
}

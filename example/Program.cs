/*
 * Drives the game from the console: it registers the scenes, loads "splash", then reads one
 * command per line and turns it into Host calls until input ends, "quit" is read or Host asks to
 * quit. Click and Show find objects by name, and tap, key and a successful click each advance one
 * frame after acting.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: loads the splash scene and plays the frames on typed commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Invariant culture makes parsed numbers and printed positions and fill amounts use a dot
        // as decimal separator.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        // Subscribed before the first load so the splash load is not missed.
        Host.SceneLoaded += scene => Console.WriteLine("scene: " + scene);
        Host.LoadScene("splash");
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Command(line.Trim())) break;
        }
        // Quit is called only when Host has not already asked for it.
        if (!Host.QuitRequested) Host.Quit();
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // RemoveEmptyEntries lets extra spaces pass; a blank line does nothing and keeps the loop
        // going.
        if (words.Length == 0) return true;
        // rest keeps inner spaces, so "show Main Camera" searches for "Main Camera".
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "wait":
                Host.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "click":
                Click(rest);
                break;
            case "tap":
                // tap reads its two coordinates from the second and third words.
                Host.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                Host.Frame();
                break;
            case "key":
                Host.Key(rest);
                Host.Frame();
                break;
            case "show":
                Console.Write(Show(rest));
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: wait S, click NAME, tap X Y, key NAME, show [PART], quit");
                break;
        }
        return true;
    }

    static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        // A missing object and an object without a Button both print "no button"; a disabled or
        // non-interactable button is reported and not clicked.
        if (button == null)
        {
            Console.WriteLine("no button " + name);
        }
        else if (!button.enabled || !button.interactable)
        {
            Console.WriteLine(name + " is not enabled");
        }
        else
        {
            button.onClick.Invoke();
            Host.Frame();
        }
    }

    /// <summary>The active objects whose name holds part, a line each.</summary>
    public static string Show(string part)
    {
        var lines = new System.Text.StringBuilder();
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(go => go.name.Contains(part)))
        {
            string line = go.name + " " + go.transform.position;
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Button button = go.GetComponent<Button>();
            // Newlines are escaped so each object stays on one output line; disabled texts are
            // left out.
            if (text != null && text.enabled) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
            if (image != null) line += " fill " + image.fillAmount.ToString("0.00");
            if (button != null) line += button.enabled && button.interactable ? " [button]" : " [button off]";
            lines.AppendLine(line);
        }
        return lines.ToString();
    }
}

/*
 * Drives the game from a text console: Main builds scene 0, then hands each input line to
 * Commands.Run until input ends, a quit command arrives or a script calls Application.Quit. Run
 * acts on the current scene through GameObject.Find, the scripts' methods and Host, then runs one
 * frame so the scripts react.
 */
using System;
using Invector.EventSystems;
using Invector.vCharacterController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It registers the scenes, loads scene 0 and reads one
/// command a line, running one frame after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene(0);
        string line;
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            // Echoing piped input keeps each command next to its output in a transcript.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Commands.Run(line)) break;
        }
    }
}

public static class Commands
{
    /// <summary>Runs one command; false when it is quit.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces count as one, so a blank line gives no words and returns before any frame
        // runs.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                // Seconds use a dot decimal; "wait 0.5" runs 30 frames of 1/60 s, so no extra
                // frame follows.
                Host.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                return true;
            case "look":
                Console.Write(Host.Screen());
                break;
            case "key":
                // The key stays down only for the frame that Host.Frame below runs.
                Host.Press(Enum.Parse<KeyCode>(arg));
                break;
            case "click":
                Click(arg);
                break;
            case "enter":
            case "exit":
                // The enter and exit commands act only if both names are active objects; each
                // missing name prints its own message.
                GameObject trigger = Find(arg), other = Find(words.Length > 2 ? words[2] : "");
                if (trigger && other && words[0] == "enter") Host.Enter(trigger, other);
                else if (trigger && other) Host.Exit(trigger, other);
                break;
            case "hit":
                GameObject target = Find(arg);
                if (target && words.Length > 2)
                    foreach (vIDamageReceiver receiver in target.GetComponentsInChildren<vIDamageReceiver>())
                        receiver.TakeDamage(new vDamage(int.Parse(words[2])));
                break;
            default:
                Console.WriteLine("commands: wait S, click NAME, key Escape, enter TRIGGER OTHER, exit TRIGGER OTHER, hit NAME DAMAGE, look, quit");
                return true;
        }
        // Every command except wait, quit and unknown words acts first and then runs exactly one
        // frame.
        Host.Frame();
        return true;
    }

    static GameObject Find(string name)
    {
        // Inactive objects, such as hidden panels, are not found; among equal names the first
        // created wins.
        GameObject found = GameObject.Find(name);
        if (!found) Console.WriteLine("nothing active is named " + name);
        return found;
    }

    static void Click(string name)
    {
        GameObject found = GameObject.Find(name);
        Button button = found ? found.GetComponent<Button>() : null;
        if (!button) Console.WriteLine("no button " + name + " on the screen");
        else if (!button.interactable) Console.WriteLine(name + " is disabled");
        else button.onClick.Invoke();
    }
}

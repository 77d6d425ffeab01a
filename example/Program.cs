/*
 * Reads typed commands from standard input, one a line, and turns each into a call on the scene
 * through Host, then advances one frame. Main registers the scenes, loads MainMenu and runs a
 * first frame before reading. Each nonblank line is echoed with "> ", split on spaces and passed
 * to Run, and any error it returns is printed. Run finds the object named by the second word and
 * dispatches on the first; Argument converts the trailing words of send, and Show prints the
 * active hierarchy depth first. The loop stops at end of input or once Host.HasQuit is set, which
 * Application.Quit does.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the part of Unity's player: loads the scenes and takes the player's input as typed commands,
/// one a line, running one frame after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("MainMenu");
        // This frame runs Start on the menu's enabled behaviours, so values such as the dollars
        // text are filled before the first command is read.
        Host.Frame();
        string line;
        // HasQuit is tested before the next line is read, so a command that quits ends the program
        // without waiting for more input.
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A line of only spaces is echoed but is neither run nor given a frame.
            if (words.Length > 0)
            {
                string error = Run(words);
                if (error != null)
                {
                    Console.WriteLine(error);
                }
                // The frame follows even a failed command, so each nonblank line advances exactly
                // one frame; wait runs its own frames before this one.
                Host.Frame();
            }
        }
    }

    /// <summary>
    /// Runs one command; returns what was wrong with it, or null.
    /// </summary>
    static string Run(string[] words)
    {
        // A missing second word becomes the empty name; both lookups run for every command,
        // including show and prefs, which ignore them.
        string name = words.Length > 1 ? words[1] : "";
        GameObject target = GameObject.Find(name);
        GameObject player = GameObject.Find("Player");
        switch (words[0])
        {
            case "click":
                Button button = target ? target.GetComponent<Button>() : null;
                if (!button)
                {
                    return "No active button " + name;
                }
                // Host.Click refuses a button that is inactive in the hierarchy, not interactable,
                // or under a CanvasGroup with blocksRaycasts off, such as every button under
                // WeaponSelection as the menu scene builds it.
                return Host.Click(button) ? null : name + " can't be clicked now";
            case "enter":
            case "leave":
                if (!target || !player)
                {
                    return "No object " + name + " or no player here";
                }
                // Plays the part of a trigger contact: the target receives OnTriggerEnter or
                // OnTriggerExit with the Player's Collider as its argument.
                target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player.GetComponent<Collider>());
                return null;
            case "send":
                if (!target || words.Length < 3)
                {
                    return "Usage: send NAME METHOD [ARG], with NAME an active object";
                }
                // The words after the method name are rejoined with single spaces before
                // conversion, so send NAME METHOD 5 passes the int 5, and with no fourth word the
                // argument is null.
                target.SendMessage(words[2], words.Length > 3 ? Argument(string.Join(" ", words.Skip(3))) : null);
                return null;
            case "key":
                if (!Enum.TryParse(name, out KeyCode key))
                {
                    return "No key " + name;
                }
                Host.Press(key);
                return null;
            case "wait":
                // The invariant culture makes 0.5 parse the same under any locale; Host.Run then
                // runs Math.Round(seconds / 0.02) frames, so wait 1 runs 50.
                if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    return "Usage: wait SECONDS";
                }
                Host.Run(seconds);
                return null;
            case "show":
                foreach (GameObject root in Host.Roots().ToList())
                {
                    Show(root, "");
                }
                return null;
            case "prefs":
                foreach (string pref in Host.Prefs())
                {
                    Console.WriteLine(pref);
                }
                return null;
            default:
                return "Unknown command " + words[0] + "; try click, enter, leave, send, key, wait, show or prefs";
        }
    }

    /// <summary>
    /// A whole number, a Material of the scene, or text.
    /// </summary>
    static object Argument(string text)
    {
        // A whole number wins over a material of the same name; otherwise the first entry of
        // Scenes.Materials whose name matches exactly, such as Urban, is used, and else the text
        // itself, cast so both sides of ?? share a type.
        if (int.TryParse(text, out int number))
        {
            return number;
        }
        return Scenes.Materials.FirstOrDefault(material => material.name == text) ?? (object)text;
    }

    /// <summary>
    /// Prints an active object and what a player would see of it, then its active children.
    /// </summary>
    static void Show(GameObject go, string indent)
    {
        // Returning here also skips the children, so an active child of an inactive object is not
        // printed.
        if (!go.activeSelf)
        {
            return;
        }
        List<string> seen = new List<string> { go.name };
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Button button = go.GetComponent<Button>();
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        Renderer renderer = go.GetComponent<Renderer>();
        FPSPlayer player = go.GetComponent<FPSPlayer>();
        Vector3 position = go.transform.position;
        Quaternion rotation = go.transform.rotation;
        if (text && text.text != "")
        {
            // Line breaks become spaces so each object stays on one printed line.
            seen.Add("\"" + text.text.Replace("\n", " ") + "\"");
        }
        if (image && image.sprite)
        {
            seen.Add("sprite " + image.sprite.name);
        }
        if (image && image.fillAmount != 1)
        {
            seen.Add("fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
        }
        if (image && image.color.a != 1)
        {
            seen.Add("alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture));
        }
        if (button && !button.interactable)
        {
            seen.Add("not interactable");
        }
        if (group && group.alpha == 0)
        {
            seen.Add("alpha 0");
        }
        // Position and rotation are listed only when they differ from the origin and from no
        // rotation.
        if (position.x != 0 || position.y != 0 || position.z != 0)
        {
            seen.Add("at " + position);
        }
        // A unit quaternion whose w is near 1 or -1 is close to no rotation (both exact values
        // mean none), so only a turn larger than a tiny angle is printed.
        if (Math.Abs(rotation.w) < 0.99999f)
        {
            seen.Add("rotation " + rotation);
        }
        if (renderer)
        {
            seen.Add("material " + renderer.material.name);
        }
        if (player)
        {
            seen.Add("hit points " + player.hitPoints);
        }
        // The facts follow the name, separated by commas, behind the indent of the object's depth.
        Console.WriteLine(indent + string.Join(", ", seen));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            // Each level of depth adds two spaces of indent.
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}

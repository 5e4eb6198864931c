// The start: loads the game's scene and does the host's part, turning typed commands into the taps,
// contacts and passing time that a player and Unity would give. Its one optional argument is the
// address of the ad settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loads the scene with the first argument, or an empty string when there is none, then passes
    /// each line to Command until input ends or a trimmed line reads quit; game time passes only
    /// through wait and the Run(0) calls.
    /// </summary>
    public static void Main(string[] args)
    {
        Scene.Load(args.Length > 0 ? args[0] : "");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Looked up for every command with a second word, so the number after wait is looked up as
        // a name too, which is why wait is tested before the no-object branch.
        var go = w.Length > 1 ? Scene.Find(w[1]) : null;
        try
        {
            if (w.Length == 2 && w[0] == "wait")
                Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
            else if (w.Length > 1 && go == null)
                Console.WriteLine("no object named " + w[1]);
            else if (w.Length == 2 && w[0] == "show")
                Console.WriteLine(Show(go));
            else if (w.Length == 4 && w[0] == "set")
                Set(go, w[2], w[3]);
            else if (w.Length > 1 && !go.activeInHierarchy && (w[0] == "click" || w[0] == "touch" || w[0] == "drag"))
                Console.WriteLine(w[1] + " is not shown");
            else if ((w.Length == 3 || w.Length == 4) && w[0] == "click")
            {
                // Passes no time but starts scripts that have become active, so the handler never
                // runs before their Start.
                Engine.Run(0);
                // The third word names the method and the optional fourth is its argument as text,
                // so "click A M 2" sends M with "2" to every script of A.
                go.SendMessage(w[2], w.Length == 4 ? w[3] : null);
            }
            else if (w.Length == 2 && w[0] == "touch")
                Touch(go);
            else if (w.Length == 3 && w[0] == "drag" && go.GetComponent<ScrollSnapRect>() != null)
                go.GetComponent<ScrollSnapRect>().content.localPosition = new Vector3(float.Parse(w[2], CultureInfo.InvariantCulture), 0);
            else if (w.Length > 0)
                Console.WriteLine("unknown command: " + line.Trim());
        }
        catch (FormatException e)
        {
            // A number or field value that does not parse prints its message, and the command has
            // no effect.
            Console.WriteLine(e.Message);
        }
    }

    // What the physics would report when the player runs into other: both sides get OnTriggerEnter2D.
    static void Touch(GameObject other)
    {
        var player = Scene.Find("Player");
        var collider = other.GetComponent<Collider2D>();
        // Refused once Death has hidden the player, or when the target has no enabled collider, as
        // after Player turns off a gem's collider on its first touch.
        if (!player.activeInHierarchy || collider == null || !collider.enabled)
        {
            Console.WriteLine("the player cannot touch " + other.name);
            return;
        }
        Engine.Run(0);
        player.SendMessage("OnTriggerEnter2D", collider, SendMessageOptions.DontRequireReceiver);
        // Each side gets the other's collider; a side without a receiver prints nothing.
        other.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
    }

    // A public field of one of the object's scripts, changed as in the Inspector.
    static void Set(GameObject go, string field, string value)
    {
        // GetField without binding flags finds only public fields, and the first script that has
        // one of that name is the one changed.
        var script = go.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetField(field) != null);
        if (script == null)
        {
            Console.WriteLine(go.name + " has no field " + field);
            return;
        }
        var info = script.GetType().GetField(field);
        // The invariant culture makes "2.5" parse as 2.5 whatever the machine's locale.
        info.SetValue(script, Convert.ChangeType(value, info.FieldType, CultureInfo.InvariantCulture));
    }

    static string Show(GameObject go)
    {
        // Position is the world position; the further parts appear only for components the object
        // has.
        var parts = new List<string> { go.name, go.activeInHierarchy ? "shown" : "hidden", "at " + go.transform.position, "tag " + go.tag };
        if (go.GetComponent<Text>() != null)
            parts.Add("text \"" + go.GetComponent<Text>().text + "\"");
        if (go.GetComponent<AudioSource>() != null)
            parts.Add(go.GetComponent<AudioSource>().isPlaying ? "playing" : "silent");
        var sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null)
            parts.Add("colour " + sprite.color + ", layer " + sprite.sortingLayerName + " " + sprite.sortingOrder);
        if (go.GetComponent<Rigidbody2D>() != null)
            parts.Add("velocity " + go.GetComponent<Rigidbody2D>().velocity);
        return string.Join(", ", parts);
    }
}

using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part that Unity's player does on a phone: starts the scene named as its argument,
/// else "Menu", runs it at 60 frames a second and turns typed lines into the player's finger and clicks.
/// </summary>
public static class Program
{
    const string Help = "commands: down X Y | slide X Y SECONDS | up | wait SECONDS | click NAME | show";
    const float FrameLength = 1f / 60;
    static string shownScene;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Host.Load(args.Length > 0 ? args[0] : "Menu");
        Announce();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "down": Host.Down(new Vector2(Number(1), Number(2))); break;
                case "slide": Slide(new Vector2(Number(1), Number(2)), Number(3)); break;
                case "up": Host.Lift(); break;
                case "wait": Run(Number(1)); break;
                case "click": Click(string.Join(" ", words.Skip(1))); break;
                case "show": Show(); break;
                default: Console.WriteLine(Help); break;
            }
        }
        if (Host.quit)
            Console.WriteLine("[quit]");
    }

    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameLength) && !Host.quit; i++)
            Frame();
    }

    static void Frame()
    {
        Host.Frame(FrameLength);
        Announce();
    }

    /// <summary>Prints a scene load, then gives the new scene its first frame, as Unity does before showing it.</summary>
    static void Announce()
    {
        string name = SceneManager.GetActiveScene().name;
        if (name == shownScene)
            return;
        Console.WriteLine($"[scene {shownScene = name}]");
        Frame();
    }

    /// <summary>Moves the finger in a straight line from where it is to the point, a step each frame.</summary>
    static void Slide(Vector2 to, float seconds)
    {
        var from = Input.touchCount > 0 ? Input.GetTouch(0).position : to;
        int frames = Math.Max(1, (int)Math.Round(seconds / FrameLength));
        for (int i = 1; i <= frames; i++)
        {
            float t = (float)i / frames;
            Host.Move(new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t));
            Frame();
        }
    }

    static void Click(string name)
    {
        var button = Host.Objects.FirstOrDefault(o => o.name == name)?.GetComponent<Button>();
        if (button == null)
            Console.WriteLine($"no button named '{name}'");
        else
        {
            Host.Click(button);
            Frame();
        }
    }

    static void Show()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}");
        foreach (var o in Host.Objects)
        {
            var text = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            Console.WriteLine($"  {o.name} {o.transform.position}"
                + (text != null && text.enabled ? $" \"{text.text}\"" : "")
                + (image != null ? (image.enabled ? " shown" : " hidden") : ""));
        }
    }
}

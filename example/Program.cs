// Starts the game: builds the demo scene and plays it frame by frame in a terminal. Each word of
// a line of input is one frame's key; after each line the player's position and the screen are
// printed.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Play(Console.In, Console.Out);
    }

    public static void Play(TextReader input, TextWriter output)
    {
        output.WriteLine("Keys, one a frame: w a s d move, e acts, i inventory, q quests, esc quits or closes, . waits");
        DemoScene.Build();
        Engine.Frame();
        Show(output);

        string line;

        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            PlayLine(line);
            Show(output);
        }
    }

    public static void PlayLine(string line)
    {
        foreach (var key in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (!Engine.QuitRequested)
            {
                Press(key);
                Engine.Frame();
            }
        }
    }

    /// <summary>
    /// Maps a key to this frame's input: the axes, the buttons Fire1 to Fire3 and the key codes.
    /// </summary>
    public static void Press(string key)
    {
        Input.Clear();

        switch (key)
        {
            case "w":
                Input.Axes["Vertical"] = 1;
                Input.Keys.Add(KeyCode.W);
                break;
            case "s":
                Input.Axes["Vertical"] = -1;
                Input.Keys.Add(KeyCode.S);
                break;
            case "a":
                Input.Axes["Horizontal"] = -1;
                break;
            case "d":
                Input.Axes["Horizontal"] = 1;
                break;
            case "e":
                Input.Buttons.Add("Fire1");
                break;
            case "i":
                Input.Buttons.Add("Fire2");
                break;
            case "q":
                Input.Buttons.Add("Fire3");
                break;
            case "esc":
                Input.Keys.Add(KeyCode.Escape);
                break;
        }
    }

    private static void Show(TextWriter output)
    {
        var position = GameObject.FindObjectOfType<PlayerController>().transform.position;
        output.WriteLine($"-- Player at {position.x:0.#}, {position.y:0.#}");
        output.Write(Engine.Screen());
    }
}

// The engine's host part: builds the menu scene, runs its frames and reads typed commands.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// What the menu's scene file would hold: one GameObject with AudioSource, SoundController and
    /// MainMenu, its inspector fields set.
    /// </summary>
    public static MainMenu BuildScene()
    {
        GameObject.scene.Clear();
        var gameObject = new GameObject("MainMenu");
        gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<SoundController>();
        var menu = gameObject.AddComponent<MainMenu>();
        menu.buttonstyle = new GUIStyle { name = "buttonstyle" };
        menu.boxstyle = new GUIStyle { name = "boxstyle" };
        menu.tabstyle = new GUIStyle { name = "tabstyle" };
        menu.RedCross = new GUIStyle { name = "RedCross" };
        menu.Background = new Texture2D { name = "Background" };
        menu.LoadingScreen = new Texture2D { name = "LoadingScreen" };
        menu.fadeOutTexture = new Texture2D { name = "fadeOutTexture" };
        menu.menumusic = new AudioClip { name = "menumusic" };
        menu.Credits = "Credits\nIdee und Code: das Team\nMusik: menumusic";
        return menu;
    }

    /// <summary>
    /// Runs that many frames at the menu's target frame rate, then writes the screen.
    /// </summary>
    static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            PlayerLoop.Frame(1f / Application.targetFrameRate);
        }

        Console.WriteLine(string.Join(Environment.NewLine, GUI.screen));
    }

    static void Main()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        BuildScene();
        PlayerLoop.Start();
        Frames(1);
        string line;
        while (!quit && Application.loadedLevelName == null && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', 2);
            if (words[0] == "wait")
            {
                // N seconds of frames, then the frame that shows the screen as it stands after them.
                Frames((int)Math.Round(float.Parse(words[1]) * Application.targetFrameRate) + 1);
                continue;
            }

            if (words[0] == "keys")
            {
                foreach (var key in words[1].Split(' '))
                {
                    Input.held.Add(Enum.Parse<KeyCode>(key));
                }
            }
            else if (words.Length == 2)
            {
                GUI.values[int.Parse(words[0])] = words[1];
            }
            else if (words[0] != string.Empty)
            {
                GUI.clicked = int.Parse(words[0]);
            }

            Frames(1);
        }

        if (Application.loadedLevelName != null)
        {
            Console.WriteLine("Level " + Application.loadedLevelName + ", world " + FileManager.currentworldname);
        }
    }
}

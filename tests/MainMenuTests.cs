using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the menu scene that example/ builds through the stand-in's player loop. The engine's
/// state is static, so all tests sit in this one class and run one at a time.
/// </summary>
public class MainMenuTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own empty folder, and
    /// Dispose deletes it afterwards.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private MainMenu menu;

    public MainMenuTests()
    {
        // Options and worlds then go to the temporary folder, and a test starts with no options
        // file and no worlds.
        FileManager.appdatapath = folder;
        // Screen and QualitySettings are static, so values set by an earlier test would otherwise
        // carry over.
        Screen.SetResolution(1280, 720, false);
        QualitySettings.SetQualityLevel(0);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Loads the menu scene afresh with the intro not yet played, and runs Awake and Start.
    /// </summary>
    private void Load()
    {
        // MainMenu's private static Loaded field keeps its value between tests in the same
        // process, so it is set back to false by reflection.
        typeof(MainMenu).GetField("Loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // Clears the level and connection left by an earlier test; the second half of
        // CreateWorldChecksTheNameAndSavesANumericSeed asserts a null level after Open.
        Application.loadedLevelName = null;
        Network.isClient = false;
        menu = Program.BuildScene();
        PlayerLoop.Start();
    }

    /// <summary>
    /// Loads the scene and skips the intro with a key.
    /// </summary>
    private void Open()
    {
        Load();
        // Held for a single frame only, since Frame clears Input.held after drawing.
        Input.held.Add(KeyCode.Space);
        Frames(1);
    }

    private static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            // Frames are 1/300 s each, whatever Application.targetFrameRate says, so 300 frames
            // make one second of Time.deltaTime.
            PlayerLoop.Frame(1f / 300);
        }
    }

    private static int Find(string text)
    {
        // Screen line i starts with i, so the index found is also the control number; the leading
        // space keeps the match off the number, and the first match wins.
        return GUI.screen.FindIndex(line => line.Contains(" " + text));
    }

    private static void Click(string text)
    {
        // The input pass numbers controls again from zero, so the click hits the right control
        // only if that pass draws the same controls in the same order as the screen did.
        Assert.True(Find(text) >= 0, text);
        GUI.clicked = Find(text);
        Frames(1);
    }

    private static void Set(int control, string value)
    {
        // The value reaches the control with that number in the next frame and is then cleared; a
        // slider parses it and clamps it to its range.
        GUI.values[control] = value;
        Frames(1);
    }

    private AudioSource Music => menu.GetComponent<AudioSource>();

    private string WorldPath(string name) => Path.Combine(folder, "Worlds", name);

    [Fact]
    public void IntroOpensTheMenuAfterTenSecondsOrAtAKey()
    {
        Load();
        // 3000 frames are ten seconds, and the menu is still hidden with no music; two more frames
        // show it.
        Frames(3000);
        Assert.True(Find("Einzelspieler") < 0);
        Assert.False(Music.isPlaying);
        Frames(2);
        Assert.True(Find("Einzelspieler") >= 0);
        Assert.True(Music.isPlaying);
        Assert.Same(menu.menumusic, Music.clip);

        Open();
        Assert.True(Find("Einzelspieler") >= 0);
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void StartupAppliesAndDefaultsTheStoredOptions()
    {
        FileManager.SetOption("width", "800");
        FileManager.SetOption("height", "600");
        FileManager.SetOption("Fullscreen", "true");
        // An unknown V-Sync value such as ja is stored as true at startup, and missing LOD and
        // sound get 0 and 100.
        FileManager.SetOption("V-Sync", "ja");
        Load();
        Assert.Equal((800, 600, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("true", FileManager.GetOption("V-Sync"));
        Assert.Equal("0", FileManager.GetOption("LOD"));
        Assert.Equal("100", FileManager.GetOption("sound"));

        FileManager.SetOption("sound", "40");
        Load();
        // The stored 40 is applied by SoundController.Start as 40 / 100 = 0.4.
        Assert.Equal(0.4f, Music.volume);
    }

    [Fact]
    public void SettingsChangeAndStoreEachOption()
    {
        FileManager.SetOption("LOD", "4");
        Open();
        Click("Einstellungen");
        Click("Grafikqualität");
        // LOD 4 was stored before Open; one click gives 5 and the next 0, so the level wraps after
        // the last of the six quality names.
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Click("Grafikqualität");
        Assert.Equal(0, QualitySettings.GetQualityLevel());

        // The button names the current state, so after turning shadows off it reads Schatten: Aus.
        Click("Schatten: An");
        Assert.Equal("off", FileManager.GetOption("shadow"));
        Click("Schatten: Aus");
        Assert.Equal("on", FileManager.GetOption("shadow"));

        Click("Vollbild");
        Assert.True(Screen.fullScreen);
        Assert.Equal("true", FileManager.GetOption("Fullscreen"));
        Click("Fenstermodus");
        Assert.False(Screen.fullScreen);
        Assert.Equal("false", FileManager.GetOption("Fullscreen"));

        Click("Auflösung");
        Assert.True(Find("800x600") >= 0);
        Click("1920x1080");
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
        Assert.Equal("1920", FileManager.GetOption("width"));
        Assert.Equal("1080", FileManager.GetOption("height"));

        // Each text field or slider is the control right after its label.
        Set(Find("Sichtweite") + 1, "12");
        Set(Find("Sound") + 1, "40");
        Assert.Equal(0.4f, Music.volume);
        Click("Zurück");
        Assert.Equal("12", FileManager.GetOption("sight"));
        // The LOD of 4 stored at the start is now 0, the quality level left by the clicks above.
        Assert.Equal("0", FileManager.GetOption("LOD"));
        Assert.Equal("40", FileManager.GetOption("sound"));
        Assert.True(Find("Einzelspieler") >= 0);
    }

    [Fact]
    public void CreditsReturnsToTheMenuAndRedCrossQuits()
    {
        Open();
        Click("Credits");
        // GUI.Control turns the line breaks of the credits into spaces.
        Assert.Contains(GUI.screen, line => line.EndsWith(menu.Credits.Replace('\n', ' ')));
        Click("Zurück");

        var quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        // The red cross button has empty text, so the stub lists it under its style's name.
        Click("RedCross");
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void WorldListShowsSavedWorldsAndLoadsThePickedOne()
    {
        FileManager.CreateMapPath("Alpha");
        FileManager.SaveSeed(7, "Alpha");
        FileManager.CreateMapPath("Beta");
        Open();
        Click("Einzelspieler");
        Frames(1);
        // Beta has a folder but no seed.txt, and it is not listed.
        Assert.True(Find("Beta") < 0);
        Click("Alpha");
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal("Alpha", FileManager.currentworldname);
    }

    [Fact]
    public void CreateWorldChecksTheNameAndSavesANumericSeed()
    {
        FileManager.CreateMapPath("Alpha");
        FileManager.SaveSeed(7, "Alpha");
        Open();
        Click("Einzelspieler");
        Click("Welt erstellen");
        // The first click opens the form; the second, with the name still empty, shows the error.
        Click("Welt erstellen");
        Assert.True(Find("Weltname ist leer!") >= 0);
        Set(Find("Weltname") + 1, "Alpha");
        Click("Welt erstellen");
        Assert.True(Find("Welt existiert schon!") >= 0);
        Set(Find("Weltname") + 1, "Neu");
        Set(Find("Weltseed") + 1, "42");
        Click("Welt erstellen");
        Assert.Equal("42", File.ReadAllText(Path.Combine(WorldPath("Neu"), "seed.txt")));
        Assert.Equal(("game", "Neu"), (Application.loadedLevelName, FileManager.currentworldname));

        Open();
        Click("Einzelspieler");
        Click("Welt erstellen");
        Input.held.UnionWith(new[] { KeyCode.LeftShift, KeyCode.S });
        Frames(1);
        Set(Find("Weltname") + 1, "Ohne");
        Set(Find("Weltseed") + 1, "abc");
        Click("Welt erstellen");
        Assert.True(Find("Der Seed darf nur aus Zahlen bestehen!") >= 0);
        Assert.Null(Application.loadedLevelName);
        Set(Find("Weltseed") + 1, "5");
        Click("Welt erstellen");
        Assert.Equal("5", File.ReadAllText(Path.Combine(WorldPath("Ohne"), "seed.txt")));
    }

    [Fact]
    public void DeleteWorldRemovesItOnlyAfterJa()
    {
        FileManager.CreateMapPath("Alpha");
        FileManager.SaveSeed(7, "Alpha");
        Open();
        // After Nein the folder stays and the menu returns, so the Ja round still finds Alpha.
        foreach (var answer in new[] { "Nein", "Ja" })
        {
            Click("Einzelspieler");
            Frames(1);
            Click("Welt löschen");
            Click("Alpha");
            Click(answer);
            Assert.True(Find("Einzelspieler") >= 0);
            Assert.Equal(answer == "Nein", Directory.Exists(WorldPath("Alpha")));
        }
    }

    [Fact]
    public void ServerBrowserListsGameHostsAndConnects()
    {
        var hosts = Path.Combine(folder, "hosts.txt");
        File.WriteAllLines(hosts, new[] { "GoB-Server;Alpha;192.0.2.1;3;9;Hallo", "Other;Beta;192.0.2.2;1;2;x" });
        Environment.SetEnvironmentVariable("MASTER_SERVER_HOSTS", hosts);
        Open();
        Input.held.UnionWith(new[] { KeyCode.LeftShift, KeyCode.S });
        Frames(1);
        Click("Aktualisieren");
        // The file gives 3 of 9 players, and the entry reads 2 / 8; Beta's game type differs and
        // is left out.
        Assert.True(Find("Alpha [2 / 8]") >= 0);
        Assert.True(Find("Beta") < 0);
        Click("Alpha");
        Assert.True(Network.isClient);
        Assert.Equal("game", Application.loadedLevelName);
        // In this state the red cross disconnects and brings the menu back.
        Click("RedCross");
        Assert.False(Network.isClient);
        Assert.True(Find("Einzelspieler") >= 0);
    }

    [Fact]
    public void DirectConnectFindsTheListedHostOfThisMachine()
    {
        var hosts = Path.Combine(folder, "hosts.txt");
        // The host is listed under this machine's own IPv4 address, and the file has no localhost
        // entry.
        File.WriteAllText(hosts, "GoB-Server;Local;" + Network.player.ipAddress + ";1;5;x");
        Environment.SetEnvironmentVariable("MASTER_SERVER_HOSTS", hosts);
        Open();
        Input.held.UnionWith(new[] { KeyCode.LeftShift, KeyCode.S });
        Frames(1);
        Click("Direkt verbinden");
        Input.held.UnionWith(new[] { KeyCode.LeftShift, KeyCode.S });
        Frames(1);
        // The address field is drawn just before the Connect button.
        Set(Find("Connect") - 1, "192.0.2.9:25565");
        Click("Connect");
        // An address with no listed host does not connect.
        Assert.False(Network.isClient);
        Set(Find("Connect") - 1, "localhost:25565");
        Click("Connect");
        Assert.True(Network.isClient);
        Assert.Equal("game", Application.loadedLevelName);
    }
}

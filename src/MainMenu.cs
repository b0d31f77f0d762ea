/*
 * Runs the main menu through Unity's OnGUI, where the integer listid picks which screen is drawn
 * on each pass. Awake applies the saved display options from FileManager, and Start reads the LOD
 * and sound options and then either skips the intro or starts its fade. Until Loaded is true,
 * OnGUI plays a timed fade over fadeOutTexture; after that it draws the menu screen for the
 * current listid. Update rescans the Worlds folder whenever LoadedWorlds is cleared, and the world
 * screens read that result. Choosing or creating a world sets FileManager.currentworldname and
 * listid -1, which loads the "game" scene; a network connection loads it through
 * OnConnectedToServer.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Random = UnityEngine.Random;

public class MainMenu : MonoBehaviour
{
    public GUIStyle buttonstyle;
    public GUIStyle boxstyle;
    public GUIStyle tabstyle;
    public GUIStyle RedCross;
    public Texture Background;

    /// <summary>
    /// Screen id: 0 main, 1 settings, 2 credits, 3 confirm removal, 4 to 6 multiplayer tabs (server
    /// list, favorites, direct connect), 7 world list, 8 create world, 9 pick a world to remove, -1
    /// loading. It starts at 0, so the main menu shows first.
    /// </summary>
    private int listid;

    private Vector2 scrollviewpos;

    /// <summary>
    /// Index in Screen.resolutions of the current window size, or 0 when no entry matches.
    /// </summary>
    private int CurrentResolutionIndex;

    [Multiline]
    public string Credits;

    /// <summary>
    /// Whether the settings screen expands the list of supported resolutions; it collapses again on
    /// leaving settings.
    /// </summary>
    private bool showRes;

    /// <summary>
    /// Static, so a value set before this scene loads reaches Start, which clears it after use and
    /// so shows the intro on the next load.
    /// </summary>
    public static bool skipIntro;

    /// <summary>
    /// Seconds of intro elapsed; the fade phases in OnGUI are chosen from it, and at 10 the intro
    /// ends.
    /// </summary>
    private float wait;

    public AudioClip menumusic;

    public Texture LoadingScreen;
    /// <summary>
    /// View distance in chunks, kept between 3 and 20 by the settings slider and saved as the
    /// "sight" option.
    /// </summary>
    private float sliderValue;
    /// <summary>
    /// Quality level index cycled by the settings button and saved as the "LOD" option.
    /// </summary>
    private int currentLOD;

    private string ServerIP = string.Empty;
    /// <summary>
    /// Static, so once the intro has finished or been skipped it stays true across later scene
    /// loads in the same run. False means OnGUI plays the intro.
    /// </summary>
    private static bool Loaded = false;
    /// <summary>
    /// Last sound value pushed to the SoundControllers, so they are only updated when the slider
    /// value changes.
    /// </summary>
    private float oldValue;
    private float soundValue;
    public bool vSync;

    /// <summary>
    /// Cleared to ask Update for a rescan of the saved worlds; set again once the scan is done.
    /// </summary>
    private bool LoadedWorlds;
    /// <summary>
    /// Names of world folders that have a seed file, filled by Update.
    /// </summary>
    private ArrayList WorldNames = new ArrayList();
    public Texture2D fadeOutTexture; // the texture that will overlay the screen. This can be a black image or a loading graphic
    public float fadeSpeed = 0.1f; // the fading speed
    public int drawDepth = -1000; // the texture's order in the draw hierarchy: a low number means it renders on top
    private float alpha = 1.0f; // the texture's alpha value between 0 and 1
    private float fadeDir = -1; // the direction to fade: in = - 1 or out = 1


    /// <summary>
    /// Text field buffer for the seed on the create world screen; it must parse as an int.
    /// </summary>
    private string newworldseed = string.Empty;

    /// <summary>
    /// Text field buffer for the new world's name, which also becomes its folder name.
    /// </summary>
    private string newworldname = string.Empty;

    /// <summary>
    /// Set on screen 9 and read by the confirmation on screen 3.
    /// </summary>
    private string WorldToRemove = string.Empty;

    /// <summary>
    /// Create world result: 0 none, 1 empty name, 2 world exists, 3 bad seed. The last code stays
    /// shown until a later press replaces it.
    /// </summary>
    private int error;

    /// <summary>
    /// Scroll position shared by screens 7, 8 and 9; it is reset to zero on each switch between
    /// them.
    /// </summary>
    private Vector2 worldscrollview;

    // Update is called once per frame
    void Update()
    {
        // The scan runs only when LoadedWorlds is false, which the single-player button sets.
        // Worlds created or removed since then show up the next time that button is pressed.
        if (!LoadedWorlds)
        {
            WorldNames.Clear();
            FileManager.CreateMapFolder();

            var di = new DirectoryInfo(FileManager.appdatapath + "/Worlds");

            // The folder name is the world name, and a folder counts only when HasSeedFile accepts
            // it.
            foreach (var d in di.GetDirectories())
            {
                //if valid save
                if (FileManager.HasSeedFile(d.Name))
                {
                    WorldNames.Add(d.Name);
                }
            }
            // Set after the scan, so the folder is read once per request and not every frame.
            LoadedWorlds = true;
        }
    }

    void Awake()
    {
        Application.targetFrameRate = 300;
        // GetResolutionIndex returns -1 when the current size is not in Screen.resolutions, and 0
        // is used instead.
        CurrentResolutionIndex = GetResolutionIndex();
        if (CurrentResolutionIndex == -1)
        {
            CurrentResolutionIndex = 0;
        }

        // int.Parse throws if a non-numeric value was stored under "sight". With no value the
        // default is 5 chunks.
        if (FileManager.GetOption("sight") != string.Empty)
        {
            sliderValue = int.Parse(FileManager.GetOption("sight"));
        }
        else
        {
            sliderValue = 5;
        }

        // Starts from the current screen state, and each saved option overrides its part only when
        // present. A saved width "1280" with no saved height gives 1280 by the current height.
        int width = Screen.width;
        int height = Screen.height;
        bool fullscreen = Screen.fullScreen;

        if (FileManager.GetOption("width") != string.Empty)
        {
            width = int.Parse(FileManager.GetOption("width"));
        }

        if (FileManager.GetOption("height") != string.Empty)
        {
            height = int.Parse(FileManager.GetOption("height"));
        }

        // Only the exact strings "true" and "false" change the mode; any other stored value keeps
        // Screen.fullScreen.
        if (FileManager.GetOption("Fullscreen") == "true")
        {
            fullscreen = true;
        }
        else if (FileManager.GetOption("Fullscreen") == "false")
        {
            fullscreen = false;
        }

        // An empty or unrecognised "V-Sync" value becomes true and is written back as "true", so
        // only an explicit "false" turns it off.
        if (FileManager.GetOption("V-Sync") == string.Empty)
        {
            vSync = true;
            FileManager.SetOption("V-Sync", "true");
        }
        else if (FileManager.GetOption("V-Sync") == "true")
        {
            vSync = true;
        }
        else if (FileManager.GetOption("V-Sync") == "false")
        {
            vSync = false;
        }
        else
        {
            vSync = true;
            FileManager.SetOption("V-Sync", "true");
        }

        // Applied once, with the saved and current values merged.
        Screen.SetResolution(width, height, fullscreen);
    }

    // Use this for initialization
    void Start()
    {
        // The intro overlay starts fully transparent and is faded from there.
        alpha = 0.0f;

        // Skipping marks the menu as shown, clears the flag, and starts the menu music with a 0.01
        // second delay.
        if (skipIntro)
        {
            Loaded = true;
            skipIntro = false;
            GetComponent<AudioSource>().clip = menumusic;
            GetComponent<AudioSource>().PlayDelayed(0.01f);
        }
        else
        {
            // Sets fadeDir to -1, the direction the intro phases in OnGUI are worked out for.
            fadeIn();
        }

        // A missing "LOD" option is stored as 0 so later reads can parse it.
        if (FileManager.GetOption("LOD") == string.Empty)
        {
            FileManager.SetOption("LOD", 0.ToString());
            currentLOD = 0;
        }
        else
        {
            currentLOD = int.Parse(FileManager.GetOption("LOD"));
        }

        // A missing "sound" option defaults to 100 percent and is saved.
        if (FileManager.GetOption("sound") == string.Empty)
        {
            FileManager.SetOption("sound", 100.ToString());
            soundValue = 100;
        }
        else
        {
            soundValue = int.Parse(FileManager.GetOption("sound"));
        }

        // Matching oldValue to soundValue keeps the settings screen from pushing a volume update
        // before the slider moves.
        oldValue = soundValue;
    }

    void OnGUI()
    {
        if (Loaded)
        {
            // Draws the loading texture and label, then calls LoadLevel on every GUI pass until
            // the scene changes. Label at 1920x1080: x = 960 - 67 = 893, y = 540 + 135 = 675; the
            // 10000 size keeps the text from clipping.
            if (listid == -1)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LoadingScreen);

                GUI.Label(
                    new Rect(Screen.width / 2 - Screen.height / 16, Screen.height / 2 + Screen.height / 8, 10000,
                        10000), "Loading...");

                Application.LoadLevel("game");
            }
            else
            {
                // Holding Left Shift and S on any menu screen without a text field opens the server
                // browser, which has no visible button.
                if (Input.GetKey (KeyCode.S) && Input.GetKey (KeyCode.LeftShift) && listid != 6 && listid != 8) 
				{
					listid = 4;
				}

                // The background is drawn under every screen except loading.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Background);

                // The three buttons are 2/3 of the screen wide at x = w/6, with their tops at h/2,
                // 2h/3 and 5h/6. At 1920x1080 that is x 320, width 1280, y 540, 720 and 900, each
                // 108 high.
                if (listid == 0)
                {
                    if (
                        GUI.Button(
                            new Rect(Screen.width / 6, Screen.height / 6 * 3, Screen.width / 6 * 4, Screen.height / 10),
                            "Einzelspieler", buttonstyle))
                    {
                        // Clearing the flag makes the next Update rescan the Worlds folder before
                        // the list on screen 7 is used.
                        LoadedWorlds = false;
                        listid = 7; //Solo worlds
                    }

                    if (
                        GUI.Button(
                            new Rect(Screen.width / 6, Screen.height / 6 * 4, Screen.width / 6 * 4, Screen.height / 10),
                            "Einstellungen", buttonstyle))
                    {
                        // Button pressed!
                        listid = 1; //Settings
                    }

                    if (
                        GUI.Button(
                            new Rect(Screen.width / 6, Screen.height / 6 * 5, Screen.width / 6 * 4, Screen.height / 10),
                            "Credits", buttonstyle))
                    {
                        listid = 2; //Credits
                    }

                    // A square close button in the top right corner, w/15 on each side.
                    if (GUI.Button(new Rect(Screen.width / 15 * 14, 0, Screen.width / 15, Screen.width / 15), string.Empty, RedCross))
                    {
                        Application.Quit();
                    }
                }

                else if (listid == 1)
                {
                    //Settings
                    scrollviewpos = GUILayout.BeginScrollView(scrollviewpos, GUILayout.Width(Screen.width),
                        GUILayout.Height(Screen.height));

                    GUILayout.Box("Einstellungen", boxstyle);
                    GUILayout.Label("\n");

                    //Quality Level
                    var qualitylevels = QualitySettings.names;
                    // The label shows the active quality level's name, while a press advances
                    // currentLOD and wraps it. With 6 levels, 5 goes to 6, which resets to 0.
                    if (GUILayout.Button("Grafikqualität: " + qualitylevels[QualitySettings.GetQualityLevel()],
                        buttonstyle))
                    {
                        currentLOD++;

                        if (currentLOD == qualitylevels.Length)
                        {
                            currentLOD = 0;
                        }
                        QualitySettings.SetQualityLevel(currentLOD);
                    }

                    GUILayout.Label("\n");

                    //ShadowSettings
                    var shadowoption = FileManager.GetOption("shadow");
                    if (!(shadowoption == "on" || shadowoption == "off"))
                    {
                        FileManager.SetOption("shadow", "on");
                        shadowoption = "on";
                    }

                    if (shadowoption == "on")
                    {
                        shadowoption = "An";
                    }
                    else
                    {
                        shadowoption = "Aus";
                    }

                    // The check below uses the German display label, "An" meaning on, which was
                    // mapped from the stored value above.
                    if (GUILayout.Button("Schatten: " + shadowoption, buttonstyle))
                    {
                        if (shadowoption == "An")
                        {
                            FileManager.SetOption("shadow", "off");
                        }
                        else
                        {
                            FileManager.SetOption("shadow", "on");
                        }
                    }

                    GUILayout.Label("\n");

                    //Sight
                    GUILayout.Box("Sichtweite: " + sliderValue + " Chunks", boxstyle);
                    // Rounded to whole chunks. The value is saved only by the back button, so
                    // leaving settings any other way does not keep it.
                    sliderValue = GUILayout.HorizontalSlider(sliderValue, 3, 20);
                    sliderValue = Mathf.Round(sliderValue);

                    GUILayout.Label("\n");

                    //Resolution + Fullscreen
                    if (Screen.fullScreen)
                    {
                        if (GUILayout.Button("Fenstermodus", buttonstyle))
                        {
                            Screen.fullScreen = false;
                            FileManager.SetOption("Fullscreen", "false");
                        }
                    }
                    else
                    {
                        if (GUILayout.Button("Vollbild", buttonstyle))
                        {
                            Screen.fullScreen = true;
                            FileManager.SetOption("Fullscreen", "true");
                        }
                    }

                    GUILayout.Label("\n");

                    //Resolution + Fullscreen
                    if (GUILayout.Button("Auflösung", buttonstyle))
                    {
                        if (showRes)
                        {
                            showRes = false;
                        }
                        else
                        {
                            showRes = true;
                        }
                    }

                    if (showRes)
                    {
                        // One button per supported resolution; a press applies it at once, keeps
                        // the current window mode, and saves width and height right away.
                        foreach (var resolution in Screen.resolutions)
                        {
                            if (GUILayout.Button(resolution.width + "x" + resolution.height, buttonstyle))
                            {
                                Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
                                FileManager.SetOption("width", resolution.width + string.Empty);
                                FileManager.SetOption("height", resolution.height + string.Empty);
                            }
                        }
                    }

                    GUILayout.Label("\n");

                    GUILayout.Box("Sound: " + soundValue + "%", boxstyle);
                    // Rounded to whole percent between 0 and 100.
                    soundValue = GUILayout.HorizontalSlider(soundValue, 0, 100);
                    soundValue = Mathf.Round(soundValue);

                    // Every SoundController in the scene gets the new value only when it differs
                    // from the last one sent; oldValue then records it.
                    if (oldValue != soundValue)
                    {
                        //Update Sound
                        foreach (var sc in FindObjectsOfType<SoundController>())
                        {
                            sc.UpdateSound(soundValue);
                        }

                        oldValue = soundValue;
                    }

                    GUILayout.Label("\n");

                    //Return Button
                    if (GUILayout.Button("Zurück", buttonstyle, GUILayout.Height(Screen.height / 10)))
                    {
                        listid = 0;
                        showRes = false;

                        FileManager.SetOption("sight", sliderValue + string.Empty);
                        FileManager.SetOption("LOD", currentLOD + string.Empty);
                        FileManager.SetOption("sound", soundValue + string.Empty);

                        scrollviewpos = Vector2.zero;
                    }

                    // Must pair with BeginScrollView above, since Unity's GUILayout needs matching
                    // Begin and End calls on each pass.
                    GUILayout.EndScrollView();
                }
                else if (listid == 2)
                {
                    // The scroll view stops a tenth of the height above the bottom, leaving room
                    // for the back button drawn there with absolute coordinates.
                    scrollviewpos = GUILayout.BeginScrollView(scrollviewpos, GUILayout.Width(Screen.width),
                        GUILayout.Height(Screen.height - Screen.height / 10));

                    GUILayout.Box(Credits, boxstyle);

                    GUILayout.EndScrollView();

                    if (
                        GUI.Button(
                            new Rect(0, Screen.height - Screen.height / 10, Screen.width, Screen.height / 10),
                            "Zurück", buttonstyle))
                    {
                        listid = 0;
                        scrollviewpos = Vector2.zero;
                    }
                }

                else if (listid == 3)
                {
                    //remove world
                    if (FileManager.HasSeedFile(WorldToRemove))
                    {
                        GUI.Box(
                            new Rect(Screen.width / 8, Screen.height / 5 * 2, Screen.width / 8 * 6, Screen.height / 10),
                            "Möchtest du die Welt wirklich löschen?", boxstyle);

                        if (
                            GUI.Button(
                                new Rect(Screen.width / 8, Screen.height / 5 * 3, Screen.width / 8 * 2, Screen.height / 10),
                                "Ja", buttonstyle))
                        {
                            // After removal the screen returns to the main menu, and the world
                            // list is rescanned when single-player is opened again.
                            FileManager.ResetWorld(WorldToRemove);
                            listid = 0;
                        }

                        if (
                            GUI.Button(
                                new Rect(Screen.width / 8 * 5, Screen.height / 5 * 3, Screen.width / 8 * 2, Screen.height / 10),
                                "Nein",
                                buttonstyle))
                        {
                            listid = 0;
                        }
                    }
                    else
                    {
                        listid = 7;
                    }
                }
                else if (listid >= 4 && listid < 7)
                {
                    //Multiplayer
                    if (
                        GUI.Button(new Rect(0, 0, Screen.width / 5, Screen.height / 15), "Serverliste",
                            tabstyle))
                    {
                        listid = 4; //Servers
                    }

                    if (
                        GUI.Button(new Rect(Screen.width / 5, 0, Screen.width / 5, Screen.height / 15), "Favoriten",
                            tabstyle))
                    {
                        listid = 5; //Favorites
                    }

                    if (
                        GUI.Button(new Rect(Screen.width / 5 * 2, 0, Screen.width / 5, Screen.height / 15),
                            "Direkt verbinden", tabstyle))
                    {
                        listid = 6; //Directly to the server
                    }

                    if (listid == 4 || listid == 5)
                    {
                        if (
                            GUI.Button(new Rect(Screen.width / 5 * 4, 0, Screen.width / 5, Screen.height / 15),
                                "Aktualisieren", tabstyle))
                        {
                            // Asks Unity's MasterServer for hosts of game type "GoB-Server"; the
                            // replies arrive later and are read through PollHostList.
                            MasterServer.RequestHostList("GoB-Server");
                        }
                    }

                    // A 50 pixel close button in the bottom right corner; it drops an open client
                    // connection before returning to the main menu.
                    if (GUI.Button(new Rect(Screen.width - 50, Screen.height - 50, 50, 50), string.Empty, RedCross))
                    {
                        if (Network.isClient)
                        {
                            Network.Disconnect();
                        }

                        listid = 0;
                    }

                    // The tab content area starts below the tab bar, which is h/15 high.
                    GUILayout.BeginArea(new Rect(0, Screen.height / 15, Screen.width, Screen.height - Screen.height / 15));
                    if (listid == 4)
                    {
                        // One button per known host. Both counts are shown minus one: 3 connected
                        // with a limit of 9 reads "[2 / 8]".
                        foreach (var element in MasterServer.PollHostList())
                        {
                            GUILayout.BeginHorizontal(GUILayout.Width(Screen.width));
                            var name = element.gameName + " [" + (element.connectedPlayers - 1) + " / " +
                                       (element.playerLimit - 1) + "] " + "\n" + element.comment;
                            if (GUILayout.Button(name, tabstyle))
                            {
                                // When the connection succeeds, OnConnectedToServer loads the game
                                // scene.
                                Network.Connect(element);
                            }

                            GUILayout.EndHorizontal();
                        }
                    }
                    else if (listid == 5)
                    {
                    }

                    else if (listid == 6)
                    {
                        GUILayout.BeginVertical(GUILayout.Width(Screen.width));
                        ServerIP = GUILayout.TextField(ServerIP, boxstyle);
                        if (GUILayout.Button("Connect", buttonstyle))
                        {
                            var ip = ServerIP.Split(':')[0];
                            if (ip == "localhost" || ip == "127.0.0.1")
                            {
                                ip = Network.player.ipAddress;
                            }

                            var serverFound = false;

                            // The poll right after the request reads whatever host list has
                            // already been received.
                            MasterServer.RequestHostList("GoB-Server");

                            foreach (var host in MasterServer.PollHostList())
                            {
                                foreach (var address in host.ip)
                                {
                                    if (address == ip && !serverFound)
                                    {
                                        serverFound = true;
                                        // Connects to the first listed host that has the address
                                        // only.
                                        Network.Connect(host);
                                    }
                                }
                            }

                            if (serverFound)
                            {
                                // Only a console message; nothing is shown in the GUI.
                                print("Founded Server!");
                            }
                        }

                        GUILayout.EndVertical();
                    }
                    GUILayout.EndArea();
                }

                    //Solo worlds
                else if (listid == 7)
                {
                    FileManager.CreateMapFolder();

                    // Three tabs, each a third of the width. Each one resets the shared scroll
                    // position before switching.
                    if (GUI.Button(new Rect(0, 0, Screen.width / 3, Screen.height / 15), "Zurück", tabstyle))
                    {
                        worldscrollview = Vector2.zero;
                        listid = 0;
                    }

                    if (GUI.Button(new Rect(Screen.width / 3, 0, Screen.width / 3, Screen.height / 15), "Welt erstellen",
                        tabstyle))
                    {
                        worldscrollview = Vector2.zero;
                        listid = 8;
                    }

                    if (GUI.Button(new Rect(Screen.width / 3 * 2, 0, Screen.width / 3, Screen.height / 15),
                        "Welt löschen",
                        tabstyle))
                    {
                        worldscrollview = Vector2.zero;
                        listid = 9;
                    }

                    // The list appears only after the Update scan and only when it found at least
                    // one world.
                    if (LoadedWorlds && WorldNames.Count > 0)
                    {
                        GUILayout.BeginArea(new Rect(0, Screen.height / 15, Screen.width,
                            Screen.height - Screen.height / 15));
                        worldscrollview = GUILayout.BeginScrollView(worldscrollview, false, true, GUILayout.Width(Screen.width),
                            GUILayout.Height(Screen.height));

                        foreach (string name in WorldNames)
                        {
                            if (GUILayout.Button("\n" + name + "\n", buttonstyle))
                            {
                                // Picking a world sets it as current, and listid -1 makes the next
                                // pass load the game scene.
                                FileManager.currentworldname = name;
                                listid = -1;
                            }
                        }

                        GUILayout.EndScrollView();
                        GUILayout.EndArea();
                    }
                }

                    //Create solo world
                else if (listid == 8)
                {
                    GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
                    worldscrollview = GUILayout.BeginScrollView(worldscrollview, false, true, GUILayout.Width(Screen.width),
                        GUILayout.Height(Screen.height));
                    if (GUILayout.Button("Zurück", buttonstyle))
                    {
                        worldscrollview = Vector2.zero;
                        listid = 7;
                    }

                    GUILayout.Space(10);

                    GUILayout.Box("Weltname", boxstyle);
                    newworldname = GUILayout.TextField(newworldname, boxstyle);

                    GUILayout.Space(10);

                    GUILayout.Box("Weltseed", boxstyle);
                    newworldseed = GUILayout.TextField(newworldseed, boxstyle);

                    GUILayout.Space(10);

                    // Checked in order: an empty name gives 1, an existing seed file gives 2.
                    // Otherwise the world path is made before the seed is parsed, so error 3 can
                    // follow a created path.
                    if (GUILayout.Button("Welt erstellen", buttonstyle))
                    {
                        if (newworldname != string.Empty)
                        {
                            if (FileManager.HasSeedFile(newworldname))
                            {
                                error = 2; //World already exists
                            }
                            else
                            {
                                FileManager.CreateMapPath(newworldname);
                                try
                                {
                                    // An empty or non-numeric seed, or one outside int range,
                                    // throws and sets error 3, and the world is not loaded.
                                    FileManager.SaveSeed(int.Parse(newworldseed), newworldname);

                                    FileManager.currentworldname = newworldname;
                                    listid = -1;
                                }
                                catch
                                {
                                    error = 3; //Error while parsing the seed :c
                                }
                            }
                        }
                        else
                        {
                            error = 1; //Worldname is empty
                        }
                    }

                    // The extra space is added only when an error message follows.
                    if (error != 0)
                    {
                        GUILayout.Space(10);
                    }

                    if (error == 1)
                    {
                        GUILayout.Box("Weltname ist leer!", boxstyle);
                    }
                    else if (error == 2)
                    {
                        GUILayout.Box("Welt existiert schon!", boxstyle);
                    }
                    else if (error == 3)
                    {
                        GUILayout.Box("Der Seed darf nur aus Zahlen bestehen!", boxstyle);
                    }

                    GUILayout.EndScrollView();
                    GUILayout.EndArea();
                }
                    //Remove solo world
                else if (listid == 9)
                {
                    // Lists the names from the last scan. A press stores the name and moves to
                    // screen 3 to confirm.
                    worldscrollview = GUILayout.BeginScrollView(worldscrollview, false, true,
                        GUILayout.Width(Screen.width),
                        GUILayout.Height(Screen.height));
                    if (GUILayout.Button("Zurück", buttonstyle))
                    {
                        worldscrollview = Vector2.zero;
                        listid = 7;
                    }

                    GUILayout.Box("Welche Welt möchtest du löschen?\nDies kann nicht mehr rückgängig gemacht werden!",
                        boxstyle);


                    foreach (string name in WorldNames)
                    {
                        if (GUILayout.Button(name, buttonstyle))
                        {
                            WorldToRemove = name;

                            worldscrollview = Vector2.zero;
                            listid = 3;
                        }
                    }

                    GUILayout.EndScrollView();
                }
            }
        }
        else
        {
            // Any key ends the intro at once, starts the menu music, and returns before the
            // overlay is drawn.
            if (Input.anyKeyDown)
            {
                Loaded = true;

                GetComponent<AudioSource>().clip = menumusic;
                GetComponent<AudioSource>().Play();
				return;
            }

            // Counting one pass per frame with fadeDir -1 and fadeSpeed 0.1: alpha rises by 0.1/s
            // to 0.45 at 4.5 s, falls at 0.2/s to 0.15 at 6 s, rises to 0.45 at 7.5 s, then falls
            // to 0 by about 9.75 s.
            if (wait >= 4.5f)
            {
                if (wait >= 6 && wait <= 7.5f)
                {
                    alpha -= fadeDir * fadeSpeed * Time.deltaTime*2;
                    alpha = Mathf.Clamp01(alpha);
                }
                else
                {
                    alpha += fadeDir * fadeSpeed * Time.deltaTime*2;
                    alpha = Mathf.Clamp01(alpha);
                }
            }
            else
            {
                alpha -= fadeDir * fadeSpeed * Time.deltaTime;
                alpha = Mathf.Clamp01(alpha);                
            }

            
            // Only the alpha of GUI.color is changed, so the overlay's tint is kept. drawDepth
            // sets its draw order.
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);

            // After 10 seconds the intro ends as on a key press, but without returning, so the
            // overlay is still drawn on this pass.
            if (wait >= 10)
            {
                Loaded = true;

                GetComponent<AudioSource>().clip = menumusic;
                GetComponent<AudioSource>().Play();
            }
            else
            {
                wait += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Returns the index of the first entry in Screen.resolutions matching the current width and
    /// height, or -1 when none matches.
    /// </summary>
    public int GetResolutionIndex()
    {
        for (var i = 0; i < Screen.resolutions.Length; i++)
        {
            if (Screen.width == Screen.resolutions[i].width && Screen.height == Screen.resolutions[i].height)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// With fadeDir -1, the first intro phase raises alpha and makes fadeOutTexture more opaque.
    /// </summary>
    public void fadeIn()
    {
        fadeDir = -1;
    }

    /// <summary>
    /// With fadeDir 1, every intro phase moves alpha the opposite way to fadeIn.
    /// </summary>
    public void fadeOut()
    {
        fadeDir = 1;
    }

    /// <summary>
    /// Unity calls this on the client once a Network.Connect succeeds; it loads the same game scene
    /// as listid -1.
    /// </summary>
    private void OnConnectedToServer()
    {
        Application.LoadLevel("game");
    }
}

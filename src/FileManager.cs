using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// The game's data folder: the options file, and one folder per world under Worlds.
/// </summary>
public static class FileManager
{
    /// <summary>
    /// Under the user's application-data folder, so HOME or XDG_CONFIG_HOME move it.
    /// </summary>
    public static string appdatapath =
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData,
                Environment.SpecialFolderOption.DoNotVerify), "GoB");

    /// <summary>
    /// The world that the game scene loads.
    /// </summary>
    public static string currentworldname;

    private static string OptionsFile
    {
        get { return appdatapath + "/options.txt"; }
    }

    private static string WorldPath(string name)
    {
        return appdatapath + "/Worlds/" + name;
    }

    private static string SeedFile(string name)
    {
        return WorldPath(name) + "/seed.txt";
    }

    /// <summary>
    /// Rereads the options file, one name=value line each; string.Empty when the option is not set.
    /// </summary>
    public static string GetOption(string name)
    {
        if (!File.Exists(OptionsFile))
        {
            return string.Empty;
        }

        var line = File.ReadAllLines(OptionsFile).FirstOrDefault(l => l.StartsWith(name + "="));
        return line == null ? string.Empty : line.Substring(name.Length + 1);
    }

    public static void SetOption(string name, string value)
    {
        Directory.CreateDirectory(appdatapath);
        var lines = File.Exists(OptionsFile) ? File.ReadAllLines(OptionsFile).ToList() : new List<string>();
        var index = lines.FindIndex(l => l.StartsWith(name + "="));
        if (index == -1)
        {
            lines.Add(name + "=" + value);
        }
        else
        {
            lines[index] = name + "=" + value;
        }

        File.WriteAllLines(OptionsFile, lines);
    }

    public static void CreateMapFolder()
    {
        Directory.CreateDirectory(appdatapath + "/Worlds");
    }

    public static void CreateMapPath(string name)
    {
        Directory.CreateDirectory(WorldPath(name));
    }

    public static void SaveSeed(int seed, string name)
    {
        File.WriteAllText(SeedFile(name), seed.ToString());
    }

    public static bool HasSeedFile(string name)
    {
        return File.Exists(SeedFile(name));
    }

    /// <summary>
    /// Deletes the world's folder with everything in it.
    /// </summary>
    public static void ResetWorld(string name)
    {
        Directory.Delete(WorldPath(name), true);
    }
}

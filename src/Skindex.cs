/*
 * Setup rebuilds the map from files directly inside Skins, keyed by file name without extension. A
 * missing folder leaves the map empty, and when two files share a base name the one listed later
 * wins.
 */
using System.Collections.Generic;
using System.IO;

public static class Skindex
{
    // Skin file paths by name.
    public static Dictionary<string, string> skins = new Dictionary<string, string>();

    public static void Setup()
    {
        skins.Clear();
        if (Directory.Exists("Skins") == false) return;
        foreach (string file in Directory.GetFiles("Skins")) skins[Path.GetFileNameWithoutExtension(file)] = file;
    }
}

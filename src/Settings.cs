/*
 * Get finds the first line whose trimmed name matches and converts its value to the default's type
 * using invariant culture. A missing file or name gives the default; for example, "Volume = 0.5"
 * with default 1f gives 0.5f.
 */
using System;
using System.Globalization;
using System.IO;

public static class Settings
{
    // Read from settings.conf (lines Name=Value) on each call.
    public static object Get(string name, object defaultValue)
    {
        if (File.Exists("settings.conf") == false) return defaultValue;
        foreach (string line in File.ReadAllLines("settings.conf"))
        {
            string[] parts = line.Split('=', 2);
            if (parts.Length == 2 && parts[0].Trim() == name) return Convert.ChangeType(parts[1].Trim(), defaultValue.GetType(), CultureInfo.InvariantCulture);
        }
        return defaultValue;
    }
}

// Unity engine stand-in.
using System;

namespace UnityEngine;

/// <summary>
/// Platform is assignable here, unlike Unity's read-only property.
/// </summary>
public enum RuntimePlatform { Android, LinuxPlayer, WindowsPlayer }

public static class Application
{
    public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
    public static string streamingAssetsPath;
    public static int targetFrameRate;
}

// Unity engine stand-in.
using System;

namespace UnityEngine;

/// <summary>
/// Writes to standard error, not Unity's console.
/// </summary>
public static class Debug
{
    public static void Log(object message)
    {
        Console.Error.WriteLine(message);
    }
}

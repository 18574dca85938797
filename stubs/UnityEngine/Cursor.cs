// Unity engine stand-in.
namespace UnityEngine;

/// <summary>
/// Only stores the values; Unity applies them to the cursor.
/// </summary>
public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static bool visible = true;
    public static CursorLockMode lockState;
}

// Unity engine stand-in.
namespace UnityEngine;

/// <summary>
/// Axes other than the scroll wheel always read 0 here.
/// </summary>
public enum KeyCode { None, E, I, Escape, F1, Q, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, LeftBracket, RightBracket }

public static class Input
{
    public static bool GetKeyDown(KeyCode key)
    {
        return Engine.keys.Contains(key);
    }
    public static float GetAxis(string axisName)
    {
        return axisName == "Mouse ScrollWheel" ? Engine.scroll : 0f;
    }
}

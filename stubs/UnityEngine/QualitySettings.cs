// Unity engine stand-in.
namespace UnityEngine;

/// <summary>
/// Only stores the values; nothing renders.
/// </summary>
public enum ShadowResolution { Low, Medium, High, VeryHigh }

public static class QualitySettings
{
    public static int pixelLightCount;
    public static float shadowDistance;
    public static ShadowResolution shadowResolution;
}

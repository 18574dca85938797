// Unity engine stand-in.
using System;

namespace UnityEngine;

public static class Mathf
{
    public static int RoundToInt(float f)
    {
        return (int)Math.Round(f);
    }
}

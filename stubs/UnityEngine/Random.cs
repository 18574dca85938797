// Unity engine stand-in.
namespace UnityEngine;

public static class Random
{
    static System.Random random = new System.Random();

    public static int Range(int min, int maxExclusive)
    {
        return random.Next(min, maxExclusive);
    }
}

// Unity engine stand-in.
namespace UnityEngine;

public enum LightShadows { None, Soft }

public class Light : Behaviour
{
    public LightShadows shadows;
}

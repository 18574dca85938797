// Unity engine stand-in.
namespace UnityEngine;

public class Behaviour : Component
{
    public bool enabled = true;
}

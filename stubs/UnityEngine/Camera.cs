// Unity engine stand-in.
namespace UnityEngine;

public class Camera : Behaviour
{
    public float fieldOfView = 60f;
}

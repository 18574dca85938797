// Unity engine stand-in.
namespace UnityEngine;

/// <summary>
/// Invoke skips a missing method silently; Unity logs an error.
/// </summary>
public class MonoBehaviour : Behaviour
{
    public bool awoken;
    public bool started;

    public void Invoke(string methodName, float seconds)
    {
        Engine.invokes.Add((Time.time + seconds, () => Engine.Call(this, methodName)));
    }
}

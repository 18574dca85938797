// Unity engine stand-in.
namespace UnityEngine;

/// <summary>
/// gameObject is a settable field here, unlike Unity.
/// </summary>
public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

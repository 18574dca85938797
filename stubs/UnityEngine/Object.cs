// Unity engine stand-in.
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Destroyed objects aren't == null here, unlike Unity.
/// </summary>
public class Object
{
    public string name;

    public static void Destroy(Object obj)
    {
        Engine.destroyed.Add(obj);
    }
    public static void Destroy(Object obj, float seconds)
    {
        Engine.invokes.Add((Time.time + seconds, () => Destroy(obj)));
    }
    public static T FindObjectOfType<T>() where T : Object
    {
        return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }
}

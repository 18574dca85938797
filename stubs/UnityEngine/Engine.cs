// Unity engine stand-in: the host's side, which runs the frames for example/ and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Plays Unity's frame order for the host: queued keys and scroll are swapped in, active enabled
/// scripts get Start once and then Update, due invokes fire, and destroys flush at the end. Time
/// advances by Time.deltaTime per call, not by real time as in Unity.
/// </summary>
public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    public static List<(float time, Action action)> invokes = new List<(float time, Action action)>();
    public static HashSet<Object> destroyed = new HashSet<Object>();
    public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static float scroll;
    static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
    static float nextScroll;

    // Input for the next frame.
    public static void Press(KeyCode key)
    {
        nextKeys.Add(key);
    }
    public static void Scroll(float amount)
    {
        nextScroll = amount;
    }

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        (keys, nextKeys, scroll, nextScroll) = (nextKeys, new HashSet<KeyCode>(), nextScroll, 0);
        for (int i = 0; i < objects.Count; i++)
        {
            foreach (MonoBehaviour script in objects[i].components.OfType<MonoBehaviour>().ToArray())
            {
                if (objects[i].activeInHierarchy == false || script.enabled == false) continue;
                if (script.started == false) Call(script, "Start");
                script.started = true;
                Call(script, "Update");
            }
        }
        foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToArray())
        {
            invokes.Remove(invoke);
            invoke.action();
        }
        Flush();
    }

    // Destroys every object, as when the engine unloads the scene.
    public static void Clear()
    {
        destroyed.UnionWith(objects);
        invokes.Clear();
        Flush();
    }

    static void Flush()
    {
        foreach (Object obj in destroyed.ToArray())
        {
            GameObject gameObject = obj as GameObject ?? ((Component)obj).gameObject;
            // Unlike Unity, the children of a destroyed object stay alive here.
            if (obj is GameObject) objects.Remove(gameObject);
            foreach (MonoBehaviour script in (obj is GameObject ? gameObject.components.ToArray() : new[] { obj }).OfType<MonoBehaviour>())
            {
                gameObject.components.Remove(script);
                if (script.awoken == true) Call(script, "OnDestroy");
            }
        }
        destroyed.Clear();
    }

    public static void Wake()
    {
        foreach (MonoBehaviour script in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.awoken == false).ToArray())
        {
            script.awoken = true;
            Call(script, "Awake");
        }
    }

    // Private ones too, as the engine does.
    public static void Call(MonoBehaviour script, string methodName)
    {
        for (Type type = script.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method == null) continue;
            method.Invoke(script, null);
            return;
        }
    }
}

// Unity engine stand-in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Activation wakes new scripts but, unlike Unity, calls no OnEnable or OnDisable.
/// </summary>
public class GameObject : Object
{
    public Transform transform;
    public bool activeSelf = true;
    public List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf == true && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        activeSelf = value;
        Engine.Wake();
    }
    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }
    public Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        Engine.Wake();
        return component;
    }
    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }
}

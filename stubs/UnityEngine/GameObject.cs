// Stand-in for the Unity engine: game objects, components, 2D bodies and boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => original.copy(null, position, rotation);

    /// <summary>
    /// Destroy removes the object and its descendants at once in this stub, while Unity waits until
    /// the current frame's update loop ends.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.all.RemoveAll(o => o.within(obj));
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    bool active = true;
    public readonly GameObject parent;
    public readonly Transform transform;
    public string tag;
    public int layer;

    public GameObject(GameObject parent = null)
    {
        this.parent = parent;
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    internal bool activeInHierarchy => active && all.Contains(this) && (parent == null || parent.activeInHierarchy);
    internal bool within(GameObject root) => this == root || parent != null && parent.within(root);
    public void SetActive(bool value) => active = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Inactive objects are found too, and an unknown tag gives null here; Unity returns only
    /// active objects and throws for an undefined tag.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => all.Find(o => o.tag == tag);

    public T AddComponent<T>() where T : Component, new() => add(new T());

    T add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    internal void touch(Collider2D other, bool trigger)
    {
        foreach (var script in components.OfType<MonoBehaviour>())
            script.call(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D());
    }

    internal GameObject copy(GameObject parent, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(parent) { tag = tag, layer = layer, active = active };
        copy.transform.localPosition = position;
        copy.transform.rotation = rotation;
        foreach (var component in components) copy.add(component.clone());
        foreach (var child in all.Where(o => o.parent == this).ToList()) child.copy(copy, child.transform.localPosition, child.transform.rotation);
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    internal Component clone() => (Component)MemberwiseClone();
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion rotation;
    Vector3 origin => gameObject.parent == null ? new Vector3() : gameObject.parent.transform.position;
    public Vector3 position { get => origin + localPosition; set => localPosition = value + origin * -1; }
}

public class MonoBehaviour : Component
{
    internal void call(string message, params object[] arguments) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
}

public class Rigidbody2D : Component { public Vector2 velocity; }

public class Collider2D : Component
{
    public Vector2 size;
    public bool isTrigger;

    internal bool overlaps(Collider2D other)
    {
        Vector3 a = transform.position, b = other.transform.position;
        return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
    }
}

public class Collision2D { }

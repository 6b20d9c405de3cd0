// Stand-in for the Unity engine, not Unity itself: the objects, components and behaviours of a scene
// and the player's frame loop, with only what the game's scripts call and the example needs to run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Copies a GameObject, or the object of a component, with its components into the scene; given a
    /// component, returns the copy's component.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject source = original as GameObject ?? (original as Component).gameObject;
        GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
        copy.components.Clear();
        foreach (Component component in source.components)
        {
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            if (clone is MonoBehaviour behaviour)
            {
                behaviour.started = false;
                behaviour.routines = new List<Routine>();
            }
            copy.components.Add(clone);
        }
        copy.transform.parent = null;
        foreach (Component clone in copy.components)
        {
            Player.Call(clone, "Awake");
        }
        return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
    }

    /// <summary>
    /// Takes a GameObject out of the scene at once, calling OnDestroy on its components.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject gameObject && Player.objects.Remove(gameObject))
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                Player.Call(component, "OnDestroy");
            }
        }
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool destroyed;
    public string tag = "Untagged";

    /// <summary>
    /// Creates the object in the loaded scene, with a Transform.
    /// </summary>
    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Player.objects.Add(this);
    }

    public bool activeSelf { get; internal set; } = true;

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public Transform transform => (Transform)components[0];

    public GameObject gameObject => this;

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Player.Call(component, "Awake");
        return component;
    }

    /// <summary>
    /// The first active object of the scene with this name, or null.
    /// </summary>
    public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    /// <summary>
    /// Calls the named method, public or not, on every component that has it.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        Component[] receivers = components.Where(c => Player.Method(c, methodName) != null).ToArray();
        if (receivers.Length == 0)
        {
            Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        foreach (Component receiver in receivers)
        {
            Player.Call(receiver, methodName, value);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

/// <summary>
/// Position and rotation in world space; a parent only passes on its active state.
/// </summary>
public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;

    public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));

    public void Translate(Vector3 translation) => position = position + translation;

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 d = worldPosition - position;
        float degrees = 180f / MathF.PI;
        rotation = Quaternion.Euler(new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * degrees, MathF.Atan2(d.x, d.z) * degrees, 0));
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal List<Routine> routines = new List<Routine>();

    /// <summary>
    /// Runs the routine to its first yield at once; the player resumes it in later frames.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Resume(new Routine { body = routine });

    internal void Resume(Routine routine)
    {
        routines.Remove(routine);
        bool more;
        try
        {
            more = routine.body.MoveNext();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return;
        }
        if (more)
        {
            routine.wakeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routine.frame = Player.frameCount;
            routines.Add(routine);
        }
    }
}

internal class Routine
{
    public IEnumerator body;
    public float wakeAt;
    public int frame;
}

/// <summary>
/// The Unity player's part: the registered scenes, the objects of the loaded one, and the frame loop.
/// </summary>
public static class Player
{
    public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static string scene;
    internal static readonly HashSet<string> missing = new HashSet<string>();
    internal static string pending;
    internal static bool inFrame;
    internal static int frameCount;
    internal static KeyCode key;

    /// <summary>
    /// One frame: Start, FixedUpdate and Update on the behaviours of active objects in the order the
    /// objects were created, then the coroutines, then a scene load asked for in the frame.
    /// </summary>
    public static void Frame(float deltaTime, KeyCode keyDown = KeyCode.None)
    {
        inFrame = true;
        key = keyDown;
        frameCount++;
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Time.realtimeSinceStartup += deltaTime;
        foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.gameObject.activeInHierarchy && !behaviour.gameObject.destroyed && behaviour.started == (message != "Start"))
                {
                    behaviour.started = true;
                    if (Call(behaviour, message) is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
        }
        foreach (MonoBehaviour behaviour in Behaviours())
        {
            foreach (Routine routine in behaviour.routines.ToArray())
            {
                if (frameCount > routine.frame && Time.time >= routine.wakeAt && !behaviour.gameObject.destroyed)
                {
                    behaviour.Resume(routine);
                }
            }
        }
        inFrame = false;
        key = KeyCode.None;
        if (pending != null)
        {
            Load(pending);
        }
    }

    static MonoBehaviour[] Behaviours() => objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

    internal static void Load(string name)
    {
        pending = null;
        foreach (GameObject gameObject in objects.ToArray())
        {
            Object.Destroy(gameObject);
        }
        scene = name;
        scenes[name]();
    }

    internal static MethodInfo Method(object target, string name) => target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    /// <summary>
    /// Calls a message method if the target has one; an exception is logged, as Unity does, and the
    /// frame goes on.
    /// </summary>
    internal static object Call(object target, string name, object value = null)
    {
        MethodInfo method = Method(target, name);
        try
        {
            return method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
            return null;
        }
    }
}

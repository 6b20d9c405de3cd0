// Stand-in for the Unity engine's value types and components, not Unity itself: they hold the values the
// game's scripts set and read; there is no physics, rendering or audio behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }
}

/// <summary>
/// A rotation kept as Euler angles in degrees, each 0 to 360.
/// </summary>
public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };

    static float Wrap(float angle) => (angle % 360 + 360) % 360;
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color white => new Color(1, 1, 1, 1);

    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public struct Color32
{
    public byte r, g, b, a;

    public Color32(byte r, byte g, byte b, byte a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public class Texture2D : Object
{
    public readonly int width, height;

    public Texture2D(int width, int height)
    {
        this.width = width;
        this.height = height;
    }
}

public class Sprite : Object
{
    public Texture2D texture;
    public Rect rect;

    /// <summary>
    /// The pivot is ignored here, while Unity stores it as the sprite's pivot.
    /// </summary>
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
}

public struct ContactPoint
{
    public Vector3 point;
}

/// <summary>
/// A contact with another object, delivered to OnCollisionEnter by the example.
/// </summary>
public class Collision
{
    public GameObject gameObject;
    public ContactPoint[] contacts;
}

/// <summary>
/// Has no members in this stub, unlike Unity's Touch, which carries fields such as position and
/// phase.
/// </summary>
public struct Touch
{
}

public class Rigidbody : Component
{
}

public class Camera : Component
{
}

public class TextMesh : Component
{
    public string text = "";
}

public class Material
{
    public Color color = Color.white;
}

public class Renderer : Component
{
    public Material material = new Material();
}

public class SpriteRenderer : Renderer
{
    public Color color = Color.white;
}

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
}

/// <summary>
/// Nothing is heard: Play only marks the source as playing.
/// </summary>
public class AudioSource : Component
{
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}

public class SerializeField : Attribute
{
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type type)
    {
    }
}

// Stand-in for Unity's UI components, not Unity itself: they hold what a screen would draw.
using System;

namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}

public class Image : Component
{
    float fill = 1;
    public Sprite sprite;

    /// <summary>
    /// Clamped to 0..1, as Unity does.
    /// </summary>
    public float fillAmount
    {
        get => fill;
        set => fill = Math.Clamp(value, 0, 1);
    }
}

public class Button : Component
{
}

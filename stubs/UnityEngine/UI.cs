// Stand-in for the Unity engine's UI.
using System;

namespace UnityEngine.UI;

public class Button : Component
{
    public ButtonClickedEvent onClick = new();

    public class ButtonClickedEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

public class Graphic : Component
{
    /// <summary>
    /// The color starts as all zeros, alpha included, unlike Unity, where a Graphic's color
    /// defaults to opaque white.
    /// </summary>
    public Color color;
}

public class Image : Graphic
{
}

public class Text : Graphic
{
}

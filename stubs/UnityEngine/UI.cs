// Part of the stand-in for the Unity engine (see UnityEngine.cs): its UI components, drawing nothing.
using System;

namespace UnityEngine.UI;

public class Text : Component { public string text; }

public class Image : Component { public Sprite sprite; }

public class Slider : Component { public float value; }

public class Button : Component
{
    public ButtonClickedEvent onClick = new ButtonClickedEvent();

    public class ButtonClickedEvent
    {
        event Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

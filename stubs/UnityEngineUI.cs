// A plain stand-in for the Unity engine's UI: what this game calls.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        float myFillAmount = 1;
        public float fillAmount { get => myFillAmount; set => myFillAmount = Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new();
        public bool pointerOverUI;
        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}

namespace UnityEngine.SceneManagement { }

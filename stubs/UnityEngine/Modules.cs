// A plain stand-in for Unity's engine, not Unity itself: UI, events, scenes and visual effects.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Loads happen at the start of the next frame.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;

        public static void LoadScene(string sceneName) => Engine.pending = Engine.Scenes.FindIndex(s => s.name == sceneName);
    }
}

namespace UnityEngine.VFX
{
    // Nothing is rendered here.
    public class VisualEffect : Component
    {
        public void Play() { }

        public void Stop() { }
    }
}

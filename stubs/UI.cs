// Stand-in for Unity's UI components (UnityEngine.UI) and SceneManager (UnityEngine.SceneManagement):
// plain state, nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public sealed class Text : Component
    {
        public string text = "";
    }

    public sealed class Slider : Component
    {
        float current;
        public float minValue = 0f, maxValue = 1f;
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }

    public sealed class Button : Component
    {
        public bool interactable = true;
    }

    public sealed class Image : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

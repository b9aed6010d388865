// Stand-in for the Unity engine: the UI components the scripts use.
using System;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action calls;

            public void AddListener(Action call) { calls += call; }

            public void Invoke() { calls?.Invoke(); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene loads at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) { EngineHost.pendingScene = sceneName; }
    }
}

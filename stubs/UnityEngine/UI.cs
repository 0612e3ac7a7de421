// Stand-in for Unity's UI (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement), with only the members
// that src/ and example/ call: a button's click is its listeners, text and images hold values, nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class InputField : Component
    {
        public Text textComponent;

        public string text
        {
            get => textComponent.text;
            set => textComponent.text = value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene that the host registered under that name, at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene =
            Engine.scenes.ContainsKey(sceneName) ? sceneName : throw new ArgumentException("no scene " + sceneName);

        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
    }
}

// A stand-in for the Unity engine, not Unity: the UI components the scripts use. Nothing is drawn.
using System.Globalization;
using UnityEngine.Events;

namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;

        internal override string Describe()
        {
            return "alpha " + alpha.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class AudioSource : Component
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>A click is onClick.Invoke().</summary>
    public class Button : Component
    {
        /// <summary>
        /// onClick cannot be set here and is a plain UnityEvent; in Unity it has a setter and is a
        /// Button.ButtonClickedEvent.
        /// </summary>
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Text : Component
    {
        public string text;

        internal override string Describe()
        {
            return "text \"" + text + "\"";
        }
    }

    public class CanvasScaler : Component
    {
        public float scaleFactor = 1;

        internal override string Describe()
        {
            return "scaleFactor " + scaleFactor.ToString(CultureInfo.InvariantCulture);
        }
    }
}

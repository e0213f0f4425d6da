// A stand-in for the Unity engine's UI and events, not the engine: only the members that the game's
// scripts, example/ and the tests call. Nothing is drawn.
namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }

    /// <summary>A click (Host.Click) reaches onClick only while the button is enabled.</summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

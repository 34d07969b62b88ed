// Stand-in for the engine's UI module (UnityEngine.UI, UnityEngine.Events): holders for what the
// scripts set and read. A click reaches a Button through its onClick, which the host invokes.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour { }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A copy keeps none of the listeners added at run time, as in the engine.</summary>
        internal override void Cloned()
        {
            base.Cloned();
            onClick = new ButtonClickedEvent();
        }
    }
}

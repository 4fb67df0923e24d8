// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): the scene wires a
// button's listeners, as the scene file would.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Behaviour
    {
        private string value = "";
        internal bool focused;

        public Text textComponent;

        public bool isFocused { get { return focused; } }

        /// <summary>Setting it shows the text in textComponent too.</summary>
        public string text
        {
            get { return value; }
            set
            {
                // Unlike Unity's InputField, setting text here raises no onValueChanged and
                // applies no character limit.
                this.value = value ?? "";
                if (textComponent != null) textComponent.text = this.value;
            }
        }
    }
}

// Stand-in for Unity's UI and event system: only the members that the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }

    public class Button : Behaviour, EventSystems.IPointerDownHandler
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        public void OnPointerDown (EventSystems.PointerEventData eventData)
        {
            if (enabled && interactable) onClick.Invoke();
        }

        public class ButtonClickedEvent
        {
            private Action listeners;

            public void AddListener (Action call)
            {
                listeners += call;
            }

            public void Invoke ()
            {
                listeners?.Invoke();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown (PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position;
    }
}

// Stand-in for the game engine's UI, events and pointer input: the widgets keep their values and
// a button's onClick runs its listeners when the host invokes it. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Font font;
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Color color = Color.white;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0f, 1f); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public bool IsActive() => isActiveAndEnabled;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public int pointerId;
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): texts, images and
// buttons whose onClick the scene wires.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Colors, texts, sprites and fill amounts are only stored; nothing is laid out or drawn.
    /// </summary>
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

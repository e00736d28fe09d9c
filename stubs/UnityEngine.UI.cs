// Stand-in for the Unity engine's UI types (UnityEngine.UI and UnityEngine.Events): plain
// components that hold their values, with no drawing or layout. It is not the engine.
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// A drawn UI element.
    /// </summary>
    public class Graphic : Behaviour
    {
        public Color color { get; set; }

        public Material material { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class LayoutElement : Behaviour
    {
        public float preferredWidth { get; set; }

        public float preferredHeight { get; set; }
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public float spacing { get; set; }
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    /// <summary>
    /// Calls its listeners when invoked.
    /// </summary>
    public class UnityEvent
    {
        private Action m_listeners;

        public void AddListener(Action listener)
        {
            m_listeners += listener;
        }

        public void Invoke()
        {
            if (m_listeners != null)
            {
                m_listeners();
            }
        }
    }
}

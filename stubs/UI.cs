// Stand-in for the Unity engine's UI and events, not the engine itself: the widgets' state and
// their click and change events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> persistent = new List<UnityAction>();
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        /// <summary>Stand-in only: a listener wired in the scene, which RemoveAllListeners keeps.</summary>
        public void AddPersistentListener(UnityAction call)
        {
            persistent.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in persistent.Concat(listeners).ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
        public UnityEvent onClick = new UnityEvent();

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public float minValue = 0;
        public float maxValue = 1;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>Kept within minValue..maxValue; a change runs onValueChanged.</summary>
        public float value
        {
            get { return current; }
            set
            {
                // Math.Clamp throws when minValue exceeds maxValue, whereas Unity's Slider clamps
                // without throwing in that case.
                float clamped = Math.Clamp(value, minValue, maxValue);
                if (clamped == current)
                    return;
                current = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}

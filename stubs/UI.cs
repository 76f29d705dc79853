// Plain stand-in of Unity's UI (UnityEngine.UI): a button and an image that draw nothing.
using System;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Action onClick; // host side: the listener that the scene wires

        // host side: a player's click, passed on as Unity's event system does
        public void Click()
        {
            if (interactable && gameObject.activeInHierarchy)
            {
                onClick?.Invoke();
            }
        }
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }
}

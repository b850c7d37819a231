// Stand-in for Unity's UI: Text, Image and Button. A button's actions are called by the launcher
// alone, as the player's tap, press and release.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1f;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        internal Action onClick, onDown, onUp;
    }
}

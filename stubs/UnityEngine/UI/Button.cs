// Stand-in for Unity's UI Button: its click event and its image.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public Image image = null;
    }
}

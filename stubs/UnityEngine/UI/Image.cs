// Stand-in for Unity's UI Image: a blank placeholder with its fill amount.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public float fillAmount = 1.0f;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
}

// Stand-in for Unity's RectTransform: the position of a UI element on its canvas.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D = Vector3.zero;
    }
}

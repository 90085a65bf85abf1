// Stand-in for Unity's Transform: a position and a scale, with no hierarchy.
namespace UnityEngine
{
    public class Transform
    {
        public Vector3 position = Vector3.zero;
        public Vector3 localScale = Vector3.one;
    }
}

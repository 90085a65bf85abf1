// Stand-in for Unity's Color.
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color black { get { return new Color { a = 1.0f }; } }
    }
}

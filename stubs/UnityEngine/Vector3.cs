// Stand-in for Unity's Vector3.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float p_x, float p_y, float p_z)
        {
            x = p_x;
            y = p_y;
            z = p_z;
        }

        public static Vector3 zero { get { return new Vector3(0.0f, 0.0f, 0.0f); } }
        public static Vector3 one { get { return new Vector3(1.0f, 1.0f, 1.0f); } }

        public static Vector3 operator *(Vector3 p_vector, float p_value)
        {
            return new Vector3(p_vector.x * p_value, p_vector.y * p_value, p_vector.z * p_value);
        }

        public static Vector3 operator /(Vector3 p_vector, float p_value)
        {
            return new Vector3(p_vector.x / p_value, p_vector.y / p_value, p_vector.z / p_value);
        }

        public static float Distance(Vector3 p_a, Vector3 p_b)
        {
            float __x = p_a.x - p_b.x;
            float __y = p_a.y - p_b.y;
            float __z = p_a.z - p_b.z;
            return (float)System.Math.Sqrt(__x * __x + __y * __y + __z * __z);
        }
    }
}

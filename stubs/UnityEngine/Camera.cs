// Stand-in for Unity's Camera: a plain perspective projection from the camera's position along +z.
namespace UnityEngine
{
    public class Camera : MonoBehaviour
    {
        private const float _screenWidth = 1280.0f;
        private const float _screenHeight = 720.0f;
        private const float _focalLength = 1000.0f;

        public Camera()
        {
            if (main == null) main = this;
        }

        public static Camera main { get; private set; }

        public Vector3 WorldToScreenPoint(Vector3 p_position)
        {
            float __depth = p_position.z - transform.position.z;
            return new Vector3(_screenWidth / 2.0f + _focalLength * (p_position.x - transform.position.x) / __depth,
                _screenHeight / 2.0f + _focalLength * (p_position.y - transform.position.y) / __depth, __depth);
        }
    }
}

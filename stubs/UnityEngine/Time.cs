// Stand-in for Unity's Time: Engine.RunFrame sets the frame's length.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}

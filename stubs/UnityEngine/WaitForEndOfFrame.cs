// Stand-in for Unity's WaitForEndOfFrame: a coroutine that yields it resumes on the next frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}

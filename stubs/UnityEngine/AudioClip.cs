// Stand-in for Unity's AudioClip: a blank placeholder for a sound asset.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}

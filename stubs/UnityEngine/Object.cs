// Stand-in for Unity's Object; there are no scene loads here, so DontDestroyOnLoad has nothing to keep.
namespace UnityEngine
{
    public class Object
    {
        public string name = string.Empty;

        public static void DontDestroyOnLoad(Object p_target)
        {
        }
    }
}

// Stand-in for Unity's AndroidJavaClass: a Java class seen as an AndroidJavaObject.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string p_className) : base(p_className)
        {
        }
    }
}

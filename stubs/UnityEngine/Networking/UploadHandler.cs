// Stand-in for Unity's UploadHandler: the body a request sends.
namespace UnityEngine.Experimental.Networking
{
    public class UploadHandler
    {
        internal byte[] data = null;
    }
}

// Stand-in for Unity's UploadHandlerRaw: sends the bytes as they are.
namespace UnityEngine.Experimental.Networking
{
    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] p_data)
        {
            data = p_data;
        }
    }
}

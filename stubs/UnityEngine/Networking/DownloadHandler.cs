// Stand-in for Unity's DownloadHandler: the answer's body as text.
namespace UnityEngine.Experimental.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = string.Empty;
    }
}

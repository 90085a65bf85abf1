// Stand-in for Unity's Application: a settable platform, Android as the app is built for it; Quit and OpenURL log what they do.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static event System.Action quitting = null;

        public static bool isEditor { get { return false; } }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string p_url)
        {
            Debug.Log("Application.OpenURL " + p_url);
        }
    }
}

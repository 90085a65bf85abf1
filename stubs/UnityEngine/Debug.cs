// Stand-in for Unity's Debug: writes to the console.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object p_message)
        {
            System.Console.WriteLine(p_message);
        }

        public static void LogWarning(object p_message)
        {
            System.Console.WriteLine("Warning: " + p_message);
        }
    }
}

// Stand-in for Unity's AndroidJavaObject: there is no Android device here, so a call is only logged.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        private string _name;

        public AndroidJavaObject(string p_name)
        {
            _name = p_name;
        }

        public T GetStatic<T>(string p_fieldName)
        {
            return (T)(object)new AndroidJavaObject(_name + "." + p_fieldName);
        }

        public void Call(string p_methodName, params object[] p_args)
        {
            Debug.Log("AndroidJavaObject.Call " + _name + "." + p_methodName);
        }

        public void Dispose()
        {
        }
    }
}

// Stand-in for Unity's UnityEvent and UnityAction.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction _listeners = null;

        public void AddListener(UnityAction p_call)
        {
            _listeners += p_call;
        }

        public void Invoke()
        {
            _listeners?.Invoke();
        }
    }
}

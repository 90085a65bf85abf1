// Stand-in for Unity's AsyncOperation: done when its task has ended.
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AsyncOperation
    {
        private Task _task;

        internal AsyncOperation(Task p_task)
        {
            _task = p_task;
        }

        public bool isDone { get { return _task.IsCompleted; } }
    }
}

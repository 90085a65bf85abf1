// Stand-in for Unity's MonoBehaviour: a script component; Engine runs its coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator p_routine)
        {
            Engine.StartCoroutine(p_routine);
        }
    }
}

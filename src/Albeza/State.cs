using UnityEngine;

namespace Albeza
{
    public class State<T> : MonoBehaviour
    {
        [SerializeField] private T _stateType = default(T);
        private StateMachine<T> _stateMachine = null;

        public T stateType { get { return _stateType; } }

        public void SetStateMachine(StateMachine<T> p_stateMachine)
        {
            _stateMachine = p_stateMachine;
        }

        public virtual void StateInitialize()
        {
        }

        public virtual void StateOnEnable(T p_fromStateType, params object[] p_enableParameter)
        {
        }

        public virtual void StateOnDisable()
        {
        }

        protected void ChangeToState(T p_stateType, params object[] p_enableParameter)
        {
            _stateMachine.ChangeToState(p_stateType, p_enableParameter);
        }
    }
}

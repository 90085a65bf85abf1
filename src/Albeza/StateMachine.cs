using System.Collections.Generic;
using UnityEngine;

namespace Albeza
{
    /// <summary>
    /// Registers its states in Awake, so that another component's Start can already get them;
    /// initializes them in Start and enables the first of the list.
    /// </summary>
    public class StateMachine<T> : MonoBehaviour
    {
        [SerializeField] private List<State<T>> _states = new List<State<T>>();
        private Dictionary<T, State<T>> _dictStates = new Dictionary<T, State<T>>();
        private State<T> _activatedState = null;

        private void Awake()
        {
            for (int i = 0; i < _states.Count; ++i)
            {
                _dictStates.Add(_states[i].stateType, _states[i]);
                _states[i].SetStateMachine(this);
            }
        }

        private void Start()
        {
            for (int i = 0; i < _states.Count; ++i)
            {
                _states[i].StateInitialize();
            }
            _activatedState = _states[0];
            _activatedState.StateOnEnable(_activatedState.stateType);
        }

        public State<T> GetState(T p_stateType)
        {
            return _dictStates[p_stateType];
        }

        public T GetActivatedStateType()
        {
            return _activatedState.stateType;
        }

        public void ChangeToState(T p_stateType, params object[] p_enableParameter)
        {
            State<T> __previousState = _activatedState;
            __previousState.StateOnDisable();
            _activatedState = _dictStates[p_stateType];
            _activatedState.StateOnEnable(__previousState.stateType, p_enableParameter);
        }
    }
}

/*
 * Appends each lifecycle call, with this state's type and the previous one, to a shared list so
 * tests can check StateMachine's call order.
 */
using System.Collections.Generic;
using Albeza;

public class RecordingState : State<int>
{
    public List<string> calls = null;

    public override void StateInitialize()
    {
        calls.Add("initialize " + stateType);
    }

    public override void StateOnEnable(int p_fromStateType, params object[] p_enableParameter)
    {
        calls.Add("enable " + stateType + " from " + p_fromStateType);
    }

    public override void StateOnDisable()
    {
        calls.Add("disable " + stateType);
    }
}

/*
 * Checks Tween and StateMachine through their callbacks and events, advancing the program with
 * Program.RunFrames between steps. The assembly attribute below turns off xUnit's parallel running
 * for the whole assembly, so tests that share static state, such as HttpConnector.instance,
 * Console.Out or Application.platform, run one after another.
 */
using System.Collections.Generic;
using UnityEngine;
using Albeza;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AlbezaTests
{
    [Fact]
    public void TweenOvershootsThenEndsOnItsFinalValueAndFinishesOnce()
    {
        List<float> __values = new List<float>();
        int __finishCount = 0;
        // BACK_OUT must pass beyond the end value before settling: the asserts need one reported
        // value above 1 and the last exactly 1.
        Tween.FloatTo(0.0f, 1.0f, 0.5f, EaseType.BACK_OUT, (p_value) => __values.Add(p_value)).onFinish += () => __finishCount++;

        Program.RunFrames(40);

        Assert.True(__values.Count > 25);
        Assert.Contains(__values, (p_value) => p_value > 1.0f);
        Assert.Equal(1.0f, __values[__values.Count - 1]);
        Assert.Equal(1, __finishCount);
    }

    [Fact]
    public void CancelledTweenStopsAndNeverFinishes()
    {
        int __updateCount = 0;
        bool __isFinished = false;
        TweenNode __cancelledNode = Tween.FloatTo(0.0f, 1.0f, 0.5f, EaseType.QUAD_OUT, (p_value) => __updateCount++);
        __cancelledNode.onFinish += () => __isFinished = true;
        TweenNode __selfCancelledNode = null;
        // Declared as null first so the lambda can capture it; the node cancels itself from the
        // update that reports 1, and that must still keep onFinish from firing.
        __selfCancelledNode = Tween.FloatTo(0.0f, 1.0f, 0.1f, EaseType.CUBIC_IN, (p_value) =>
        {
            if (p_value == 1.0f) __selfCancelledNode.Cancel();
        });
        __selfCancelledNode.onFinish += () => __isFinished = true;

        Program.RunFrames(2);
        __cancelledNode.Cancel();
        Program.RunFrames(40);

        Assert.Equal(2, __updateCount);
        Assert.False(__isFinished);
    }

    [Fact]
    public void ChangeToStateDisablesTheOldStateAndEnablesTheNewFromTheOld()
    {
        List<string> __calls = new List<string>();
        List<State<int>> __states = new List<State<int>>();
        for (int i = 1; i <= 2; ++i)
        {
            RecordingState __state = new GameObject("State" + i).AddComponent<RecordingState>();
            __state.calls = __calls;
            Scene.SetField(__state, "_stateType", i);
            __states.Add(__state);
        }
        StateMachine<int> __stateMachine = new GameObject("StateMachine").AddComponent<StateMachine<int>>();
        Scene.SetField(__stateMachine, "_states", __states);

        Program.RunFrames(1);
        __stateMachine.ChangeToState(2);

        // Both states initialize first, the first in the list is enabled with its own type as the
        // previous one, and ChangeToState disables it before enabling state 2 from 1.
        Assert.Equal(new[] { "initialize 1", "initialize 2", "enable 1 from 1", "disable 1", "enable 2 from 1" }, __calls);
        Assert.Equal(2, __stateMachine.GetActivatedStateType());
    }
}

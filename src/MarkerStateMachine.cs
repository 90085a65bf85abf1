/*
 * Maps marker tag strings to MarkerStateType values and passes AR marker events to the searching
 * state. ListenVideoEvents must run once, after GetState can return a MarkerState for every enum
 * value. It adds every enum name as a tag key and relays each state's video callbacks through this
 * machine's own onPlayedVideo and onFinishedVideo. A second call throws, since Dictionary.Add
 * rejects the repeated keys. Until it runs, every tag lookup misses and only logs a warning in the
 * editor.
 */
using System.Collections.Generic;
using UnityEngine;
using Albeza;

public class MarkerStateMachine : StateMachine<MarkerStateType>
{
    private Dictionary<string, MarkerStateType> _dictMarkerTypes = new Dictionary<string, MarkerStateType>();

    public System.Action onPlayedVideo = null;
    public System.Action onFinishedVideo = null;

    public void ListenVideoEvents()
    {
        for (int i = 0; i < System.Enum.GetValues(typeof(MarkerStateType)).Length; ++i)
        {
            MarkerStateType __markerType = (MarkerStateType)System.Enum.GetValues(typeof(MarkerStateType)).GetValue(i);
            _dictMarkerTypes.Add(__markerType.ToString(), __markerType);
            Debug.Log(__markerType);
            ((MarkerState)GetState(__markerType)).onPlayedVideo += () => onPlayedVideo?.Invoke();
            ((MarkerState)GetState(__markerType)).onFinishedVideo += () => onFinishedVideo?.Invoke();
        }
    }

    public void TryToActivateMarker(string p_markerTag)
    {
        if (_dictMarkerTypes.ContainsKey(p_markerTag))
        {
            // A tag naming the already active state is ignored rather than re-entering it.
            if (this.GetActivatedStateType() != _dictMarkerTypes[p_markerTag])
            {
                ChangeToState(_dictMarkerTypes[p_markerTag]);
            }
        }
        else
        if (Application.isEditor) Debug.LogWarning(p_markerTag + " does not exist in current context");

    }

    private void OnMarkerFound(ARMarker p_marker)
    {
        if (_dictMarkerTypes.ContainsKey(p_marker.Tag))
        {
            // Found markers are passed on only while PROCURANDO is active.
            if (GetActivatedStateType() == MarkerStateType.PROCURANDO)
            {
                (GetState(MarkerStateType.PROCURANDO) as SearchingState).MarkerFoundStartInitialization(_dictMarkerTypes[p_marker.Tag]);
            }
        }
        else
        if (Application.isEditor) Debug.LogWarning(p_marker.Tag + " does not exist in current context");
    }

    private void OnMarkerTracked(ARMarker p_marker)
    {
        if (_dictMarkerTypes.ContainsKey(p_marker.Tag))
        {
            // Each tracked event feeds the loading countdown with the marker's world position, but
            // only while searching.
            if (GetActivatedStateType() == MarkerStateType.PROCURANDO) (GetState(MarkerStateType.PROCURANDO) as SearchingState).MarkerLoadingCheck(_dictMarkerTypes[p_marker.Tag], p_marker.transform.position);
        }
        else
        if (Application.isEditor) Debug.LogWarning(p_marker.Tag + " does not exist in current context");
    }
}

using UnityEngine;

/// <summary>
/// Starts the scene: routes the markers' video events and lets the menu open a marker's panel.
/// </summary>
public class MainController : MonoBehaviour
{
    [SerializeField] private MarkerStateMachine _markerStateMachine = null;
    [SerializeField] private MenuState _menuState = null;

    private void Start()
    {
        _markerStateMachine.ListenVideoEvents();
        _menuState.onRequestEnableState += _markerStateMachine.TryToActivateMarker;
    }
}

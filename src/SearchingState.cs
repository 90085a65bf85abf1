/*
 * Turns repeated marker sightings into a state change after a filling-ring countdown. Each
 * MarkerLoadingCheck call counts a sighting, makes the most-seen type the candidate, starts
 * loading if idle, and places the ring over the candidate, scaled by camera distance. The fill
 * tween's update callback counts updates since the last near sighting of the candidate. Past the
 * limit, it fades the ring out and falls back to searching. If the fill reaches 1, the machine
 * changes to the candidate state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Albeza;

public class SearchingState : MarkerState
{
    public enum TrackingState
    {
        SEARCHING_MARKER = 0,
        LOADING_MARKER = 1,
    }

    private const float _loadingCircleBaseSize = 0.2f;
    /// <summary>
    /// Candidate sightings farther than this from the camera still count, but they no longer reset
    /// the cancel counter.
    /// </summary>
    private const float _maxDistance = 1.55f;

    /// <summary>
    /// Seconds to fill an empty ring; a partly filled ring only takes the remaining fraction.
    /// </summary>
    [SerializeField] private float _timeToLoad = 0.75f;
    /// <summary>
    /// The load is cancelled once the counter exceeds this value: with 24, the 26th update with no
    /// near sighting cancels it.
    /// </summary>
    [SerializeField] private int _maxFramesWithoutMarkerTrackedToCancelLoad = 24;
    private float _markerDistance = 0.25f;

    [SerializeField] private Image _loadingCircleBase = null;
    [SerializeField] private Image _loadingFillCircle = null;
    [SerializeField] private AudioClip _openSound = null;
    [SerializeField] private AudioClip _closeSound = null;
    [SerializeField] private CanvasGroup _loadingCircleCanvasGroup = null;

    private Dictionary<MarkerStateType, int> _dictMarkersCount = new Dictionary<MarkerStateType, int>();
    private TrackingState _trackerState = TrackingState.SEARCHING_MARKER;

    private TweenNode _loadingAnimationNode = null;
    private TweenNode _hidingShowingAnimationNode = null;

    /// <summary>
    /// Counts fill tween updates since the load started or since the last near sighting of the
    /// candidate.
    /// </summary>
    private int _framesWithoutCheck = 0;
    private MarkerStateType _currentLoadingMarkerType = MarkerStateType.PROCURANDO;
    private MarkerStateType _previousMarkerStateToBeLoaded = MarkerStateType.PROCURANDO;

    private bool _showLoadiongFeedback = false;

    public override void StateOnEnable(MarkerStateType p_fromStateType, params object[] p_enableParameter)
    {

        _stateCanvas.gameObject.SetActive(true);
        ClearDictionary();
        _currentLoadingMarkerType = MarkerStateType.PROCURANDO;
        ChangeTrackerState(TrackingState.SEARCHING_MARKER);
    }

    public override void StateOnDisable()
    {
        _currentLoadingMarkerType = MarkerStateType.PROCURANDO;
        _stateCanvas.gameObject.SetActive(false);
        _framesWithoutCheck = 0;
        ClearDictionary();
    }

    public override void StateInitialize()
    {
        InitializeDictionary();
        _framesWithoutCheck = 0;
        _loadingCircleBase.gameObject.SetActive(false);
        _loadingCircleBase.transform.localScale = Vector3.one * _loadingCircleBaseSize;
    }

    public void ChangeTrackerState(TrackingState p_state)
    {
        switch (p_state)
        {
            case TrackingState.LOADING_MARKER:
                if (_loadingAnimationNode != null) _loadingAnimationNode.Cancel();
                if (_hidingShowingAnimationNode != null) _hidingShowingAnimationNode.Cancel();
                float __startAlpha = _loadingCircleCanvasGroup.alpha;
                // Fades the ring in from its current alpha; the fade lasts 0.5 s from alpha 0 and
                // 0.45 s from alpha 1.
                _hidingShowingAnimationNode = Tween.FloatTo(__startAlpha, 1.0f, 0.5f - 0.05f * __startAlpha, EaseType.CUBIC_IN, (p_alphaValue) =>
                {
                    _loadingCircleCanvasGroup.alpha = p_alphaValue;
                });
                _trackerState = p_state;
                _loadingCircleBase.gameObject.SetActive(true);
                // Duration shrinks with the fill already reached; at fill 0.3 with 0.75 s it lasts
                // 0.525 s.
                _loadingAnimationNode = Tween.FloatTo(_loadingFillCircle.fillAmount, 1.0f, _timeToLoad * (1.0f - _loadingFillCircle.fillAmount), EaseType.CUBIC_IN_OUT,
              (p_value) =>
              {
                  _loadingFillCircle.fillAmount = p_value;
                  // This callback runs on each fill update, so the counter advances per update and
                  // only MarkerLoadingCheck resets it.
                  if (_framesWithoutCheck > _maxFramesWithoutMarkerTrackedToCancelLoad)
                  {
                      if (_hidingShowingAnimationNode != null) _hidingShowingAnimationNode.Cancel();
                      if (_loadingAnimationNode != null) _loadingAnimationNode.Cancel();
                      __startAlpha = _loadingCircleCanvasGroup.alpha;
                      // Cancelling the fill stops this callback. The ring fades out from its
                      // current alpha, and only then is it emptied and hidden and the counts
                      // cleared.
                      _hidingShowingAnimationNode = Tween.FloatTo(__startAlpha, 0.0f, 0.5f - 0.05f * __startAlpha, EaseType.CUBIC_OUT,
                          (p_alphaValue) =>
                          {
                              _loadingCircleCanvasGroup.alpha = p_alphaValue;
                          });
                      _hidingShowingAnimationNode.onFinish += () =>
                          {
                              _loadingFillCircle.fillAmount = 0.0f;
                              ClearDictionary();
                              _loadingCircleBase.gameObject.SetActive(false);

                          };
                      // The candidate and the tracker state drop back to searching at once, before
                      // the fade ends.
                      _currentLoadingMarkerType = MarkerStateType.PROCURANDO;
                      ChangeTrackerState(TrackingState.SEARCHING_MARKER);
                  }
                  else
                  {
                      _framesWithoutCheck++;
                  }
              });
                _loadingAnimationNode.onFinish += () =>
              {
                  if (_hidingShowingAnimationNode != null) _hidingShowingAnimationNode.Cancel();
                  _loadingFillCircle.fillAmount = 0.0f;
                  _loadingCircleBase.gameObject.SetActive(false);
                  // The candidate must be read before ClearDictionary, which resets it to
                  // PROCURANDO. The tracker state stays LOADING_MARKER until StateOnEnable sets it
                  // back.
                  ChangeToState(_currentLoadingMarkerType);
                  ClearDictionary();
              };
                break;

            case TrackingState.SEARCHING_MARKER:
                _trackerState = p_state;
                break;
        }
    }
    public void MarkerFoundStartInitialization(MarkerStateType p_marker)
    {
    }

    public void MarkerLoadingCheck(MarkerStateType p_marker, Vector3 p_position)
    {
        // A load starts, or restarts from the current fill, when none runs or no candidate is set
        // yet; the counter is zeroed first.
        if (_trackerState == TrackingState.SEARCHING_MARKER || _currentLoadingMarkerType == MarkerStateType.PROCURANDO)
        {
            _framesWithoutCheck = 0;
            ChangeTrackerState(TrackingState.LOADING_MARKER);
        }
        _dictMarkersCount[p_marker]++;
        // Counts start at 0, so the first sighting of any type other than PROCURANDO makes that
        // type the candidate.
        _currentLoadingMarkerType = ReturnMostRecognizedMarker();
        if (_trackerState == TrackingState.LOADING_MARKER)
        {
            // Distance from camera to marker; it drives the ring scale.
            _markerDistance = Vector3.Distance(Camera.main.transform.position, p_position);
            // Sightings of a non-candidate type only add to its count; they neither move the ring
            // nor reset the counter.
            if (p_marker == _currentLoadingMarkerType)
            {
                // Skips the resize at zero distance to avoid dividing by zero; at 0.5 units the
                // scale is 0.2 / 0.5 = 0.4.
                if (_markerDistance != 0.0f)
                {
                    _loadingCircleBase.transform.localScale = Vector3.one * _loadingCircleBaseSize / _markerDistance;
                    _loadingCircleBase.transform.position = Camera.main.WorldToScreenPoint(p_position);
                }

                if (_markerDistance < _maxDistance)
                {
                    _framesWithoutCheck = 0;
                }
            }
        }
    }

    private void InitializeDictionary()
    {
        for (int i = 0; i < System.Enum.GetValues(typeof(MarkerStateType)).Length; ++i)
        {
            MarkerStateType __markerType = (MarkerStateType)System.Enum.GetValues(typeof(MarkerStateType)).GetValue(i);
            _dictMarkersCount.Add(__markerType, 0);
        }
    }

    private void ClearDictionary()
    {
        for (int i = 0; i < System.Enum.GetValues(typeof(MarkerStateType)).Length; ++i)
        {
            MarkerStateType __markerType = (MarkerStateType)System.Enum.GetValues(typeof(MarkerStateType)).GetValue(i);
            _dictMarkersCount[__markerType] = 0;
        }
        _currentLoadingMarkerType = MarkerStateType.PROCURANDO;
    }

    private MarkerStateType ReturnMostRecognizedMarker()
    {
        MarkerStateType __returnValue = MarkerStateType.PROCURANDO;
        for (int i = 0; i < System.Enum.GetValues(typeof(MarkerStateType)).Length; i++)
        {
            MarkerStateType __markerType = (MarkerStateType)System.Enum.GetValues(typeof(MarkerStateType)).GetValue(i);
            // Strictly greater keeps the earlier value in enum order on ties, and a type only
            // replaces PROCURANDO once its count exceeds PROCURANDO's.
            if (_dictMarkersCount[__markerType] > _dictMarkersCount[__returnValue]) __returnValue = __markerType;
        }
        return __returnValue;
    }
}

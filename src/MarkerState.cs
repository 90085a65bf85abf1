/*
 * Drives one marker's UI canvas as a state keyed by MarkerStateType. Entering the state shows the
 * canvas and tweens its alpha and scale from 0 to 1 over 0.5 s. The close button tweens them back
 * to 0 over 0.25 s and, when that ends, changes to the PROCURANDO state. The shared _tweenNode is
 * cleared when either tween ends, and closing only starts while it is null, so a close click
 * during an animation is ignored. The video button plays a full-screen movie between the played
 * and finished callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Albeza;

public class MarkerState : State<MarkerStateType>
{
    [SerializeField] protected string _videoName = string.Empty;
    [SerializeField] protected GameObject _stateCanvas = null;
    [SerializeField] protected GameObject _canvasScalableContent = null;
    [SerializeField] protected CanvasGroup _canvasGroup = null;
    [SerializeField] protected Button _closeButton = null;
    [SerializeField] protected Image _animatedGif = null;
    protected TweenNode _tweenNode = null;

    public System.Action onFinishedVideo = null;
    public System.Action onPlayedVideo = null;

    public override void StateInitialize()
    {
        _canvasScalableContent.transform.localScale = Vector3.zero;
        _stateCanvas.gameObject.SetActive(false);
        _closeButton.onClick.AddListener(() => GoBackToSearchState());
    }

    public override void StateOnEnable(MarkerStateType p_fromStateType, params object[] p_enableParameter)
    {
        _stateCanvas.gameObject.SetActive(true);
        _tweenNode = Tween.FloatTo(0.0f, 1.0f, 0.5f, EaseType.BACK_OUT, (p_value) =>
        {
            _canvasGroup.alpha = p_value;
            _canvasScalableContent.transform.localScale = Vector3.one * p_value;
        });
        _tweenNode.onFinish += () =>
        {
            _tweenNode = null;
        };
    }

    public override void StateOnDisable()
    {
        _stateCanvas.gameObject.SetActive(false);
    }

    public virtual void OnButtonClick(string p_button)
    {
        switch (p_button)
        {
            // Only the VideoButton name is handled; any other string does nothing.
            case "VideoButton": StartCoroutine(PlayVideoCoroutine()); break;
        }
    }

    protected IEnumerator PlayVideoCoroutine()
    {
        onPlayedVideo?.Invoke();
        Handheld.PlayFullScreenMovie(_videoName, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFill);
        // The finished callback waits until the end of the frame after the movie call returns.
        yield return new WaitForEndOfFrame();
        onFinishedVideo?.Invoke();
    }

    protected void GoBackToSearchState()
    {
        if (_tweenNode == null)
        {
            _tweenNode = Tween.FloatTo(1.0f, 0.0f, 0.25f, EaseType.CUBIC_IN, (p_value) =>
            {
                _canvasScalableContent.transform.localScale = Vector3.one * p_value;
                _canvasGroup.alpha = p_value;
            });
            _tweenNode.onFinish += () =>
            {
                _tweenNode = null;
                ChangeToState(MarkerStateType.PROCURANDO);
            };
        }
    }
}

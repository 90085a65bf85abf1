/*
 * Slides a menu's controls on and off screen and forwards button presses as marker tags. Enable
 * shows the canvas. Over 0.7 s it moves the camera-settings button from y 58 to -70 and the exit
 * button from x 202 to -186, and it slides each listed button from x -440 to 448. Disable plays
 * the same moves backwards and hides the canvas at the end. While _showHideNode is set, both
 * methods return at once, so a running show or hide can't be interrupted.
 */
using System.Collections.Generic;
using UnityEngine;
using Albeza;

using UnityEngine.UI;

public class MenuState : MonoBehaviour
{
    [SerializeField] private GameObject _canvas = null;
    [SerializeField] private Button _cameraConfigButton = null;
    [SerializeField] private Button _exitButton = null;
    [SerializeField] private List<Image> _buttonsList = new List<Image>();

    private TweenNode _showHideNode = null;
    private TweenNode _showHideCameraNode = null;
    private bool _isEnabled = false;

    private const float finalButtonsX = 448.0f;
    private const float startButtonsX = -440.0f;

    private const float finalCameraSettingsY = -70.0f;
    private const float startCameraSettingsY = 58.0f;

    private const float finalExitX = -186.0f;
    private const float startExitX = 202.0f;

    public bool isEnabled { get { return _isEnabled; } }

    public System.Action<string> onRequestEnableState = null;

    public void Enable()
    {
        if (_showHideNode != null)
        {
            return;
        }
        _isEnabled = true;
        _canvas.gameObject.SetActive(true);
        _showHideCameraNode = Tween.FloatTo(0.0f, 1.0f, 0.7f, EaseType.QUINT_OUT, (p_value) =>
        {
            Vector3 __aux = _cameraConfigButton.image.rectTransform.anchoredPosition3D;
            // Linear blend from start to final position: at p 0.5, y = -70 × 0.5 + 58 × 0.5 = -6.
            __aux.y = finalCameraSettingsY * p_value + startCameraSettingsY * (1.0f - p_value);
            _cameraConfigButton.image.rectTransform.anchoredPosition3D = __aux;

            __aux = _exitButton.image.rectTransform.anchoredPosition3D;
            __aux.x = finalExitX * p_value + startExitX * (1.0f - p_value);
            _exitButton.image.rectTransform.anchoredPosition3D = __aux;
        });
        for (int i = 0; i < _buttonsList.Count; ++i)
        {
            int __index = i;
            // Each button takes 0.05 s longer than the one before (0.25, 0.30, 0.35 s and so on),
            // so the last one arrives last.
            _showHideNode = Tween.FloatTo(startButtonsX, finalButtonsX, 0.25f + __index * 0.05f, EaseType.QUAD_OUT,
            (p_value) =>
            {
                Vector3 __aux = _buttonsList[__index].rectTransform.anchoredPosition3D;
                __aux.x = p_value;
                _buttonsList[__index].rectTransform.anchoredPosition3D = __aux;
            });
            _showHideNode.onFinish +=
            () =>
            {
                // Only this slowest tween clears the blocking nodes, so both methods stay locked
                // until every button is in place.
                if (__index == _buttonsList.Count - 1)
                {
                    _showHideNode = null;
                    _showHideCameraNode = null;
                }
            };
        }
    }

    public void Disable()
    {
        if (_showHideNode != null)
        {
            return;
        }
        _isEnabled = false;
        _showHideCameraNode = Tween.FloatTo(0.0f, 1.0f, 0.7f, EaseType.QUINT_OUT, (p_value) =>
        {
            Vector3 __aux = _cameraConfigButton.image.rectTransform.anchoredPosition3D;
            // The tween still runs from 0 to 1, but the two ends are swapped, so the buttons move
            // from their shown positions back to the hidden ones.
            __aux.y = startCameraSettingsY * p_value + finalCameraSettingsY * (1.0f - p_value);
            _cameraConfigButton.image.rectTransform.anchoredPosition3D = __aux;

            __aux = _exitButton.image.rectTransform.anchoredPosition3D;
            __aux.x = startExitX * p_value + finalExitX * (1.0f - p_value);
            _exitButton.image.rectTransform.anchoredPosition3D = __aux;
        });
        for (int i = 0; i < _buttonsList.Count; ++i)
        {
            int __index = i;
            // Durations shrink by 0.03 s per index (0.55, 0.52, 0.49 s and so on), so button 0 is
            // the slowest to leave.
            _showHideNode = Tween.FloatTo(finalButtonsX, startButtonsX, 0.55f - __index * 0.03f, EaseType.QUAD_OUT,
            (p_value) =>
            {
                Vector3 __aux = _buttonsList[__index].rectTransform.anchoredPosition3D;
                __aux.x = p_value;
                _buttonsList[__index].rectTransform.anchoredPosition3D = __aux;
            });
            _showHideNode.onFinish +=
            () =>
            {
                // Button 0 finishes last, so the canvas is hidden only after every button has slid
                // out.
                if (__index == 0)
                {
                    _showHideNode = null;
                    _canvas.gameObject.SetActive(false);
                }
            };
        }
    }

    public void ExitButton()
    {
        // Quits only after the 0.5 s black fade-out has finished.
        ScreenManager.FadeScreen(FadeScreenType.FADE_OUT_BLACK, 0.5f, EaseType.CUBIC_OUT, () =>
        {
            Application.Quit();
        });
    }

    public void ChangeConfig()
    {
        // On Android, calls launchPreferencesActivity on the current Unity activity through JNI;
        // the using blocks release the Java references.
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("launchPreferencesActivity");
                }
            }
        }
        // The menu hides on every platform, unless a slide is still running.
        Disable();
    }

    public void OnButtonClick(string p_markerTag)
    {
        onRequestEnableState?.Invoke(p_markerTag);
    }
}

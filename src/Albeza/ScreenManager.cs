using System;
using UnityEngine;

namespace Albeza
{
    public static class ScreenManager
    {
        private static CanvasGroup _fadeCanvasGroup = null;

        /// <summary>
        /// Fades a full-screen black overlay from clear to opaque, then calls back.
        /// </summary>
        public static void FadeScreen(FadeScreenType p_fadeScreenType, float p_duration, EaseType p_easeType, Action p_callbackFinish)
        {
            if (_fadeCanvasGroup == null)
            {
                GameObject __gameObject = new GameObject("FadeScreen");
                _fadeCanvasGroup = __gameObject.AddComponent<CanvasGroup>();
                UnityEngine.Object.DontDestroyOnLoad(__gameObject);
            }
            _fadeCanvasGroup.alpha = 0.0f;
            Tween.FloatTo(0.0f, 1.0f, p_duration, p_easeType, (p_value) =>
            {
                _fadeCanvasGroup.alpha = p_value;
            }).onFinish += p_callbackFinish;
        }
    }
}

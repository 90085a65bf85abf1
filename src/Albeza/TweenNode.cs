using System;

namespace Albeza
{
    /// <summary>
    /// One running tween; it ends with the final value exactly, then onFinish, unless it was
    /// cancelled first.
    /// </summary>
    public class TweenNode
    {
        private const float _backOvershoot = 1.70158f;

        private float _startValue;
        private float _finalValue;
        private float _duration;
        private EaseType _easeType;
        private Action<float> _onUpdate;
        private float _elapsedTime = 0.0f;
        private bool _isDone = false;

        public Action onFinish = null;

        internal TweenNode(float p_startValue, float p_finalValue, float p_duration, EaseType p_easeType, Action<float> p_onUpdate)
        {
            _startValue = p_startValue;
            _finalValue = p_finalValue;
            _duration = p_duration;
            _easeType = p_easeType;
            _onUpdate = p_onUpdate;
        }

        public bool isDone { get { return _isDone; } }

        public void Cancel()
        {
            _isDone = true;
        }

        internal void Advance(float p_deltaTime)
        {
            if (_isDone) return;
            _elapsedTime += p_deltaTime;
            if (_elapsedTime < _duration)
            {
                _onUpdate(_startValue + (_finalValue - _startValue) * Ease(_easeType, _elapsedTime / _duration));
                return;
            }
            _onUpdate(_finalValue);
            if (_isDone) return;
            _isDone = true;
            onFinish?.Invoke();
        }

        private static float Ease(EaseType p_easeType, float p_time)
        {
            float __inverse = 1.0f - p_time;
            switch (p_easeType)
            {
                case EaseType.QUAD_OUT: return 1.0f - __inverse * __inverse;
                case EaseType.CUBIC_IN: return p_time * p_time * p_time;
                case EaseType.CUBIC_OUT: return 1.0f - __inverse * __inverse * __inverse;
                case EaseType.CUBIC_IN_OUT: return p_time < 0.5f ? 4.0f * p_time * p_time * p_time : 1.0f - 4.0f * __inverse * __inverse * __inverse;
                case EaseType.QUINT_OUT: return 1.0f - __inverse * __inverse * __inverse * __inverse * __inverse;
                case EaseType.BACK_OUT: return 1.0f - __inverse * __inverse * ((_backOvershoot + 1.0f) * __inverse - _backOvershoot);
            }
            return p_time;
        }
    }
}

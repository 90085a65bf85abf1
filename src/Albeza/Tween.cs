using System;
using System.Collections.Generic;
using UnityEngine;

namespace Albeza
{
    /// <summary>
    /// Starts tweens and advances them each frame from one component, kept across scenes.
    /// </summary>
    public class Tween : MonoBehaviour
    {
        private static Tween _instance;

        private List<TweenNode> _nodes = new List<TweenNode>();

        public static TweenNode FloatTo(float p_startValue, float p_finalValue, float p_duration, EaseType p_easeType, Action<float> p_onUpdate)
        {
            if (_instance == null)
            {
                GameObject __gameObject = new GameObject("Tween");
                _instance = __gameObject.AddComponent<Tween>();
                DontDestroyOnLoad(__gameObject);
            }
            TweenNode __node = new TweenNode(p_startValue, p_finalValue, p_duration, p_easeType, p_onUpdate);
            _instance._nodes.Add(__node);
            return __node;
        }

        private void Update()
        {
            // Tweens started inside a callback wait for the next frame.
            foreach (TweenNode __node in _nodes.ToArray())
            {
                __node.Advance(Time.deltaTime);
            }
            _nodes.RemoveAll((p_node) => p_node.isDone);
        }
    }
}

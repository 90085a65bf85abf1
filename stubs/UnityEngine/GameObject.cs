// Stand-in for Unity's GameObject: a name, an active flag, a transform and its components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private List<Component> _components = new List<Component>();
        private bool _activeSelf = true;
        private Transform _transform = new RectTransform();

        public GameObject(string p_name)
        {
            name = p_name;
        }

        public bool activeSelf { get { return _activeSelf; } }
        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool p_value)
        {
            _activeSelf = p_value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T __component = new T();
            __component.gameObject = this;
            _components.Add(__component);
            Engine.Add(__component);
            return __component;
        }

        public void SendMessage(string p_methodName, object p_value)
        {
            foreach (Component __component in _components.ToArray())
            {
                Engine.Call(__component, p_methodName, p_value);
            }
        }
    }
}

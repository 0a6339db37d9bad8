// Stand-in for the Unity engine's GameObject: components, activation, tags, messages and lookup by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal bool _inScene;
        internal bool _keep;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true, true)
        {
        }

        // Scene objects take part in the frame loop; the others are templates (prefabs from Resources, copies being built).
        internal GameObject(string name, bool inScene, bool withTransform)
        {
            this.name = name;
            if (withTransform)
            {
                _transform = new Transform { _gameObject = this };
                _components.Add(_transform);
            }
            if (inScene)
                Scene.Add(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any string is accepted here, while Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is stored here, while Unity accepts only layers 0 to 31 and logs an error for
        /// any other value.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (_transform._parent is null || _transform._parent._gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy)
                Scene.ActiveChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required._type) is null)
                    AddComponent(required._type);
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            _components.Add(component);
            if (_inScene)
            {
                Scene.AddBehaviour(component);
                if (activeInHierarchy)
                    Scene.Awaken(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in _components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>Components of this object and its descendants, skipping inactive objects.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
                return;
            found.AddRange(_components.OfType<T>());
            foreach (var child in _transform._children)
                child._gameObject.Collect(found);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Send(methodName, new object[0], options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Send(methodName, new[] { value }, options);
        }

        // Calls the named method (any visibility) on every script of this object; inactive objects get nothing.
        private void Send(string methodName, object[] args, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (var script in _components.OfType<MonoBehaviour>().ToArray())
                    received |= !script._destroyed && Scene.TrySend(script, methodName, args);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>First active object with that name; "a/b" also matches the parents' names.</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split('/');
            foreach (var go in Scene.Objects)
            {
                if (go._destroyed || !go.activeInHierarchy)
                    continue;
                var t = go._transform;
                int i = parts.Length - 1;
                while (i >= 0 && t is not null && t._gameObject.name == parts[i])
                {
                    t = t._parent;
                    i--;
                }
                if (i < 0 && (!name.StartsWith("/") || t is null))
                    return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Scene.Objects.FirstOrDefault(go => !go._destroyed && go.tag == tag && go.activeInHierarchy);
        }
    }
}

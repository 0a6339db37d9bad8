// Stand-in for the Unity engine's Component, Behaviour and Transform (a real parent/child hierarchy with world poses).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject?._transform; }
        }

        /// <summary>
        /// Read-only here, while Unity's Component.tag can also be set, which changes the tag of
        /// the GameObject.
        /// </summary>
        public string tag
        {
            get { return _gameObject.tag; }
        }

        public override string name
        {
            get { return _gameObject is null ? base.name : _gameObject.name; }
            set
            {
                if (_gameObject is null)
                    base.name = value;
                else
                    _gameObject.name = value;
            }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public NetworkView networkView
        {
            get { return GetComponent<NetworkView>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return _gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        /// <summary>Scripts get OnEnable/OnDisable when this changes on an active object.</summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (this is MonoBehaviour script && script._awoken && !_destroyed && _gameObject.activeInHierarchy)
                    Scene.Call(script, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized]
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value.Normalized(); }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { _localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return _parent is null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent is null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent is null ? _localRotation : _parent.rotation * _localRotation; }
            set { localRotation = _parent is null ? value : _parent.rotation.Inverse() * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        private Vector3 LossyScale
        {
            get { return _parent is null ? _localScale : Vector3.Scale(_parent.LossyScale, _localScale); }
        }

        /// <summary>
        /// This and InverseTransformPoint are private here, as is LossyScale, while Unity's
        /// Transform offers TransformPoint, InverseTransformPoint and lossyScale publicly.
        /// </summary>
        private Vector3 TransformPoint(Vector3 local)
        {
            var p = _localRotation * Vector3.Scale(_localScale, local) + _localPosition;
            return _parent is null ? p : _parent.TransformPoint(p);
        }

        private Vector3 InverseTransformPoint(Vector3 world)
        {
            var p = _parent is null ? world : _parent.InverseTransformPoint(world);
            return Vector3.Unscale(_localRotation.Inverse() * (p - _localPosition), _localScale);
        }

        /// <summary>Reparenting keeps the world pose, as in the engine; activation changes raise OnEnable/OnDisable.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (ReferenceEquals(_parent, value))
                    return;
                for (var t = value; t is not null; t = t._parent)
                {
                    if (ReferenceEquals(t, this))
                        return;
                }
                var go = _gameObject;
                bool wasActive = go.activeInHierarchy;
                var worldPosition = position;
                var worldRotation = rotation;
                var worldScale = LossyScale;
                _parent?._children.Remove(this);
                _parent = value;
                value?._children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
                _localScale = _parent is null ? worldScale : Vector3.Unscale(worldScale, _parent.LossyScale);
                if (wasActive != go.activeInHierarchy)
                    Scene.ActiveChanged(go, !wasActive);
            }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        /// <summary>Child by name, or by a path such as "Content/Background".</summary>
        public Transform Find(string name)
        {
            var current = this;
            foreach (var part in name.Split('/'))
            {
                current = current._children.Find(c => c.name == part);
                if (current is null)
                    return null;
            }
            return current;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = _localRotation * Quaternion.Euler(eulerAngles);
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        /// <summary>
        /// Walks a copy of the child list, so children reparented during a foreach are still
        /// visited; Unity's transform enumerator reads the live children by index and can skip
        /// them.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _children.ToArray().GetEnumerator();
        }
    }
}

// Stand-in for the Unity engine's base object: null semantics of destroyed objects, Instantiate, Destroy, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name = "";
        internal bool _destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal static bool IsDead(Object o)
        {
            return o is null || o._destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsDead(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool deadA = IsDead(a), deadB = IsDead(b);
            return deadA || deadB ? deadA && deadB : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && _destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>Destroyed at the end of the frame in which <paramref name="t"/> seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsDead(obj))
                Scene.PendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            Scene.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?._gameObject;
            if (IsDead(go))
                return;
            var root = go._transform;
            while (root._parent is not null)
                root = root._parent;
            root._gameObject._keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Scene.Live<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Scene.Live<T>().ToArray();
        }

        public static Object Instantiate(Object original)
        {
            return Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, position, rotation);
        }

        // Copies the whole GameObject hierarchy: components get their fields copied shallowly (lists and arrays are
        // copied), references into the copied hierarchy are re-pointed to the copies, then Awake/OnEnable run.
        private static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (IsDead(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?._gameObject;
            if (source is null)
            {
                // An object outside a GameObject hierarchy gets a MemberwiseClone, so its lists,
                // arrays and nested objects stay shared with the original. Unity's Instantiate
                // gives such a copy its own serialized data.
                var copy = (Object)original.MemberwiseClone();
                copy._name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(source, map);
            foreach (var pair in map)
                CopyFields(pair.Key, pair.Value, map);
            root.name = source.name + "(Clone)";
            root._transform.localPosition = position ?? source._transform.position;
            root._transform.localRotation = rotation ?? source._transform.rotation;
            Scene.Add(root);
            if (root.activeInHierarchy)
                Scene.ActiveChanged(root, true);
            return original is GameObject ? root : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false, false);
            map[source] = clone;
            foreach (var component in source._components)
            {
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy._gameObject = clone;
                clone._components.Add(copy);
                if (copy is Transform transform)
                    clone._transform = transform;
                map[component] = copy;
            }
            foreach (var child in source._transform._children)
            {
                var childClone = CloneTree(child._gameObject, map)._transform;
                childClone._parent = clone._transform;
                clone._transform._children.Add(childClone);
            }
            return clone;
        }

        private static readonly Type[] EngineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            if (source is GameObject go)
            {
                var clone = (GameObject)target;
                clone.tag = go.tag;
                clone.layer = go.layer;
                clone._activeSelf = go._activeSelf;
                return;
            }
            if (source is Behaviour behaviour)
                ((Behaviour)target)._enabled = behaviour._enabled;
            for (var type = source.GetType(); !EngineBases.Contains(type); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every writable instance field is copied, including private fields without
                    // SerializeField and fields of non-serializable types, and nested class
                    // instances stay shared. Unity copies only serialized fields, deep-copies
                    // serializable classes and leaves the other fields at their initial values.
                    if (!field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(target, Remap(field.GetValue(source), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var copy) ? copy : value;
            if (value is Array array && array.Rank == 1)
            {
                var result = (Array)array.Clone();
                if (!array.GetType().GetElementType().IsValueType)
                {
                    for (int i = 0; i < result.Length; i++)
                        result.SetValue(Remap(result.GetValue(i), map), i);
                }
                return result;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var result = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    result.Add(Remap(item, map));
                return result;
            }
            return value;
        }
    }
}

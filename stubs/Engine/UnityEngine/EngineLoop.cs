// Stand-in for the Unity engine's player loop, scene registry, Time, Application and Debug; the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the host calls: one Frame per frame, Reset between tests, and the settings below.</summary>
    public static class EngineLoop
    {
        internal static bool InFrame;

        /// <summary>Called by Application.LoadLevel with the scene name, after the objects not kept are destroyed.</summary>
        public static Action<string> SceneLoader { get; set; }

        public static string ResourcesRoot { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "TribalFight");

        /// <summary>Set by Application.Quit: the host ends its frame loop.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// One frame: network deliveries, Start, FixedUpdate, Update, InvokeRepeating, coroutines, LateUpdate,
        /// end-of-frame coroutines, due Destroys, then a level asked for by LoadLevel.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            InFrame = true;
            try
            {
                Time.frameCount++;
                Time.deltaTime = deltaTime * Time.timeScale;
                Time.time += Time.deltaTime;
                Network.Dispatch();
                foreach (var script in Scene.Behaviours.ToArray())
                {
                    if (!script._started && Scene.Runs(script))
                    {
                        script._started = true;
                        if (Scene.Call(script, "Start") is IEnumerator routine)
                            script.StartCoroutine(routine);
                    }
                }
                // FixedUpdate runs exactly once per frame here, and Time.deltaTime is the frame's
                // time. Unity runs it in steps of Time.fixedDeltaTime, zero or more times per
                // frame, and Time.deltaTime returns fixedDeltaTime inside it.
                Scene.CallAll("FixedUpdate");
                Scene.CallAll("Update");
                Scene.RunInvokes();
                Scene.RunCoroutines(false);
                Scene.CallAll("LateUpdate");
                Scene.RunCoroutines(true);
                Scene.RunDestroys();
            }
            finally
            {
                InFrame = false;
            }
            Application.LoadPendingLevel();
        }

        /// <summary>Destroys every object and clears time, input, prefs cache, resources cache and network.</summary>
        public static void Reset()
        {
            foreach (var go in Scene.Objects.ToArray())
            {
                if (go._transform._parent is null)
                    Scene.DestroyNow(go);
            }
            Network.Shutdown();
            QuitRequested = false;
            Scene.Objects.Clear();
            Scene.Behaviours.Clear();
            Scene.Coroutines.Clear();
            Scene.Invokes.Clear();
            Scene.PendingDestroys.Clear();
            Time.frameCount = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Application.Clear();
            PlayerPrefs.Clear();
            Resources.Clear();
            Input.Clear();
            InFrame = false;
        }
    }

    /// <summary>The live objects and the machinery of the script lifecycle.</summary>
    internal static class Scene
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> PendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> MethodCache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static void Add(GameObject go)
        {
            go._inScene = true;
            Objects.Add(go);
            foreach (var component in go._components)
                AddBehaviour(component);
            foreach (var child in go._transform._children)
                Add(child._gameObject);
        }

        internal static void AddBehaviour(Component component)
        {
            if (component is MonoBehaviour script)
                Behaviours.Add(script);
        }

        internal static IEnumerable<T> Live<T>() where T : Object
        {
            foreach (var go in Objects.ToArray())
            {
                if (go._destroyed || !go.activeInHierarchy)
                    continue;
                if (go is T found)
                    yield return found;
                foreach (var component in go._components.OfType<T>())
                    yield return component;
            }
        }

        internal static bool Runs(MonoBehaviour script)
        {
            return !script._destroyed && script._awoken && script._enabled && script._gameObject.activeInHierarchy;
        }

        internal static void Awaken(Component component)
        {
            if (!(component is MonoBehaviour script) || script._awoken)
                return;
            script._awoken = true;
            Call(script, "Awake");
            if (script._enabled && !script._destroyed && script._gameObject.activeInHierarchy)
                Call(script, "OnEnable");
        }

        /// <summary>The object's activeInHierarchy just flipped: Awake/OnEnable or OnDisable down its hierarchy.</summary>
        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (!go._inScene)
                return;
            foreach (var component in go._components.ToArray())
            {
                if (!(component is MonoBehaviour script) || script._destroyed)
                    continue;
                if (active && !script._awoken)
                    Awaken(script);
                else if (active && script._enabled)
                    Call(script, "OnEnable");
                else if (!active)
                {
                    if (script._awoken && script._enabled)
                        Call(script, "OnDisable");
                    StopCoroutines(script, null);
                }
            }
            foreach (var child in go._transform._children.ToArray())
            {
                if (child._gameObject._activeSelf)
                    ActiveChanged(child._gameObject, active);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.IsDead(o))
                return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy)
                    ActiveChanged(go, false);
                Kill(go);
                go._transform._parent?._children.Remove(go._transform);
            }
            else if (o is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component component)
            {
                if (component is MonoBehaviour script)
                {
                    if (script._awoken && script._enabled && script._gameObject.activeInHierarchy)
                        Call(script, "OnDisable");
                    Forget(script);
                }
                component._destroyed = true;
                component._gameObject._components.Remove(component);
            }
            else
                o._destroyed = true;
        }

        private static void Kill(GameObject go)
        {
            foreach (var child in go._transform._children.ToArray())
                Kill(child._gameObject);
            foreach (var component in go._components.ToArray())
            {
                if (component is MonoBehaviour script && !script._destroyed)
                    Forget(script);
                component._destroyed = true;
            }
            go._destroyed = true;
            Objects.Remove(go);
        }

        private static void Forget(MonoBehaviour script)
        {
            StopCoroutines(script, null);
            Invokes.RemoveAll(i => ReferenceEquals(i.Owner, script));
            if (script._awoken)
                Call(script, "OnDestroy");
            Behaviours.Remove(script);
        }

        internal static void RunDestroys()
        {
            var due = PendingDestroys.Where(p => p.Value <= Time.time).ToList();
            PendingDestroys.RemoveAll(p => p.Value <= Time.time);
            foreach (var pair in due)
                DestroyNow(pair.Key);
        }

        internal static void CallAll(string message)
        {
            foreach (var script in Behaviours.ToArray())
            {
                if (script._started && Runs(script))
                    Call(script, message);
            }
        }

        /// <summary>A message to every live script that has it (network messages, OnLevelWasLoaded).</summary>
        internal static void SendToAll(string message, params object[] args)
        {
            foreach (var script in Behaviours.ToArray())
            {
                if (!script._destroyed && script._gameObject.activeInHierarchy)
                    TrySend(script, message, args);
            }
        }

        internal static bool TrySend(MonoBehaviour script, string methodName, object[] args)
        {
            var method = FindMethod(script.GetType(), methodName, args.Length);
            if (method == null)
                return false;
            Invoke(script, method, method.GetParameters().Length == 0 ? new object[0] : args);
            return true;
        }

        internal static object Call(MonoBehaviour script, string methodName)
        {
            var method = FindMethod(script.GetType(), methodName, 0);
            return method == null ? null : Invoke(script, method, new object[0]);
        }

        /// <summary>Exceptions thrown by scripts are logged and do not stop the caller, as in the engine.</summary>
        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                var parameters = method.GetParameters();
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == null && parameters[i].ParameterType.IsValueType)
                        args[i] = Activator.CreateInstance(parameters[i].ParameterType);
                }
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        /// <summary>The most derived method of that name taking argCount parameters (or none, when one is offered).</summary>
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var methods = Methods(type, name);
            return methods.FirstOrDefault(m => m.GetParameters().Length == argCount)
                ?? (argCount == 1 ? methods.FirstOrDefault(m => m.GetParameters().Length == 0) : null);
        }

        internal static MethodInfo[] Methods(Type type, string name)
        {
            lock (MethodCache)
            {
                if (MethodCache.TryGetValue((type, name), out var cached))
                    return cached;
                var found = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
                {
                    found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && !m.IsGenericMethodDefinition));
                }
                return MethodCache[(type, name)] = found.ToArray();
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null)
                return null;
            if (!owner._gameObject._inScene || !owner._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { _owner = owner, _method = method };
            coroutine._stack.Push(routine);
            Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (var c in Coroutines.Where(c => ReferenceEquals(c._owner, owner) && (method == null || c._method == method)).ToList())
                End(c);
        }

        internal static void End(Coroutine coroutine)
        {
            coroutine._done = true;
            Coroutines.Remove(coroutine);
        }

        /// <summary>Runs the coroutine to its next yield; a yielded IEnumerator runs to its end before the caller resumes.</summary>
        private static void Step(Coroutine coroutine)
        {
            coroutine._frame = Time.frameCount;
            coroutine._wait = null;
            while (coroutine._stack.Count > 0 && !coroutine._done)
            {
                var routine = coroutine._stack.Peek();
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    coroutine._stack.Pop();
                    continue;
                }
                var yielded = routine.Current;
                if (yielded is IEnumerator nested)
                {
                    coroutine._stack.Push(nested);
                    continue;
                }
                if (yielded is WaitForSeconds wait)
                    coroutine._until = Time.time + wait._seconds;
                coroutine._wait = yielded;
                return;
            }
            End(coroutine);
        }

        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (var coroutine in Coroutines.ToArray())
            {
                if (coroutine._done)
                    continue;
                if (coroutine._owner._destroyed || !coroutine._owner._gameObject.activeInHierarchy)
                    End(coroutine);
                else if (coroutine._wait is WaitForEndOfFrame ? endOfFrame : !endOfFrame && Ready(coroutine))
                    Step(coroutine);
            }
        }

        private static bool Ready(Coroutine coroutine)
        {
            switch (coroutine._wait)
            {
                case WaitForSeconds _:
                    return Time.time >= coroutine._until && Time.frameCount > coroutine._frame;
                case WWW www:
                    return www.isDone;
                case Coroutine other:
                    return other._done;
                default:
                    return Time.frameCount > coroutine._frame;
            }
        }

        internal static void RunInvokes()
        {
            foreach (var invocation in Invokes.ToArray())
            {
                if (invocation.Owner._destroyed)
                {
                    Invokes.Remove(invocation);
                    continue;
                }
                if (Time.time < invocation.At)
                    continue;
                if (invocation.Rate > 0f)
                    invocation.At += invocation.Rate;
                else
                    Invokes.Remove(invocation);
                Call(invocation.Owner, invocation.Method);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Internal here, so scripts cannot read it, while Unity's Time.frameCount is public.
        /// </summary>
        internal static int frameCount;

        /// <summary>The host's frame time times timeScale.</summary>
        public static float deltaTime { get; internal set; }

        /// <summary>The sum of the scaled frame times.</summary>
        public static float time { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Always 0.02 and read-only here; 0.02 is Unity's default, and in Unity the value can be
        /// set.
        /// </summary>
        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static LogCallback _logCallback;
        private static string _pendingLevel;
        private static readonly List<string> Levels = new List<string>();

        public static string loadedLevelName { get; private set; } = "";

        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(EngineLoop.PersistentDataPath);
                return EngineLoop.PersistentDataPath;
            }
        }

        /// <summary>Inside a frame the level loads at its end; outside one (the host, a test) at once.</summary>
        public static void LoadLevel(string name)
        {
            _pendingLevel = name;
            if (!EngineLoop.InFrame)
                LoadPendingLevel();
        }

        internal static void LoadPendingLevel()
        {
            var name = _pendingLevel;
            if (name == null)
                return;
            _pendingLevel = null;
            loadedLevelName = name;
            foreach (var go in Scene.Objects.ToArray())
            {
                if (go._transform._parent is null && !go._keep)
                    Scene.DestroyNow(go);
            }
            EngineLoop.SceneLoader?.Invoke(name);
            if (!Levels.Contains(name))
                Levels.Add(name);
            // The index sent is the order in which each name was first loaded in this run, not the
            // build index Unity sends. Loading Menu, then Game, then Menu again sends 0, 1, 0.
            Scene.SendToAll("OnLevelWasLoaded", Levels.IndexOf(name));
        }

        public static void Quit()
        {
            EngineLoop.QuitRequested = true;
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            _logCallback = handler;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            _logCallback?.Invoke(condition, stackTrace, type);
        }

        internal static void Clear()
        {
            _logCallback = null;
            _pendingLevel = null;
            loadedLevelName = "";
            Levels.Clear();
        }
    }

    /// <summary>
    /// Unity's Assert member is missing here, so Warning, Log and Exception are each one lower than
    /// in Unity (Warning is 1 here and 2 there). Only the names match.
    /// </summary>
    public enum LogType
    {
        Error,
        Warning,
        Log,
        Exception
    }

    /// <summary>Writes to the console (errors to stderr) and hands each message to the registered log callback.</summary>
    public static class Debug
    {
        [ThreadStatic]
        private static bool _inCallback;

        /// <summary>The host is a development player.</summary>
        public static bool isDebugBuild
        {
            get { return true; }
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message, "");
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, "");
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, "");
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        private static void Write(LogType type, object message, string stackTrace)
        {
            var text = message?.ToString() ?? "Null";
            if (type == LogType.Log)
                Console.Out.WriteLine(text);
            else
                Console.Error.WriteLine(type + ": " + text + (stackTrace.Length > 0 ? Environment.NewLine + stackTrace : ""));
            if (_inCallback)
                return;
            _inCallback = true;
            try
            {
                Application.RaiseLog(text, stackTrace, type);
            }
            finally
            {
                _inCallback = false;
            }
        }
    }
}

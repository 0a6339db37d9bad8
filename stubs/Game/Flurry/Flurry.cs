// Stand-in for the Flurry analytics plugin (Analytics.IAnalytics, Flurry, MonoSingleton): calls are accepted and nothing is sent.
using System.Collections.Generic;
using UnityEngine;

namespace Analytics
{
    public interface IAnalytics
    {
        void SetLogLevel(LogLevel level);

        void StartSession(string iosKey, string androidKey);

        void LogUserID(string id);

        void LogUserAge(int age);

        void LogUserGender(UserGender g);

        EventRecordStatus LogEvent(string name);

        EventRecordStatus LogEvent(string name, Dictionary<string, string> p);

        EventRecordStatus BeginLogEvent(string name);

        void EndLogEvent(string name);

        void LogError(string id, string msg, string target);
    }

    /// <summary>The one instance lives on its own object, made on first use and kept across levels.</summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (!_instance)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                }
                return _instance;
            }
        }
    }

    public class Flurry : MonoSingleton<Flurry>, IAnalytics
    {
        public void SetLogLevel(LogLevel level)
        {
        }

        /// <summary>
        /// Starts nothing here, whereas the Flurry SDK begins a session with the key for the
        /// running platform.
        /// </summary>
        public void StartSession(string iosKey, string androidKey)
        {
        }

        public void LogUserID(string id)
        {
        }

        public void LogUserAge(int age)
        {
        }

        public void LogUserGender(UserGender g)
        {
        }

        /// <summary>
        /// Gives Recorded even with no session started, whereas the Flurry SDK can report failures
        /// such as an exceeded limit.
        /// </summary>
        public EventRecordStatus LogEvent(string name)
        {
            return EventRecordStatus.Recorded;
        }

        public EventRecordStatus LogEvent(string name, Dictionary<string, string> p)
        {
            return EventRecordStatus.Recorded;
        }

        public EventRecordStatus BeginLogEvent(string name)
        {
            return EventRecordStatus.Recorded;
        }

        public void EndLogEvent(string name)
        {
        }

        public void LogError(string id, string msg, string target)
        {
        }
    }
}

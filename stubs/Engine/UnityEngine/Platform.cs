// Stand-in for the Unity engine's platform services: Social (reports not logged in), Security, languages, Android bridge.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        private sealed class LocalUser : ILocalUser
        {
            public string id
            {
                get { return ""; }
            }

            public string userName
            {
                get { return ""; }
            }

            public void Authenticate(Action<bool> callback)
            {
                callback?.Invoke(false);
            }
        }
    }

    public sealed class Security
    {
    }

    /// <summary>
    /// Holds three members, while Unity's SystemLanguage lists many more languages.
    /// </summary>
    public enum SystemLanguage
    {
        English,
        Russian,
        Unknown
    }

    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className)
        {
        }

        /// <summary>
        /// Does nothing here, whereas Unity calls the named static Java method through JNI.
        /// </summary>
        public void CallStatic(string methodName, params object[] args)
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }

        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    internal static class Placeholder
    {
    }
}

namespace UnityEngine.Events
{
    internal static class Placeholder
    {
    }
}

// Stand-in for the Facebook SDK: it initialises on the next frame and stays logged out unless a test's own call makes the next login succeed; once logged in, "me" answers that user's id and name; its other calls answer with an error.
using System.Collections.Generic;

namespace Facebook
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate(FBResult result);

    public enum HttpMethod
    {
        GET
    }

    public class FBResult
    {
        internal FBResult(string text)
        {
            Text = text;
        }

        /// <summary>The answer as JSON.</summary>
        public string Text { get; }
    }

    public static class FB
    {
        private const string NotLoggedIn = "{\"error\":{\"message\":\"not logged in\"}}";
        private static string _nextUserId, _nextAccessToken, _nextName, _name = "";

        public static string UserId { get; private set; } = "";

        public static string AccessToken { get; private set; } = "";

        /// <summary>
        /// For tests only: the next login succeeds as this user, with this access token and name.
        /// </summary>
        public static void SucceedNextLogin(string userId, string accessToken, string name = "")
        {
            _nextUserId = userId;
            _nextAccessToken = accessToken;
            _nextName = name;
        }

        /// <summary>Calls back on the next frame, as the SDK answers later.</summary>
        public static void Init(InitDelegate onInitComplete)
        {
            var go = new UnityEngine.GameObject("FB");
            UnityEngine.Object.DontDestroyOnLoad(go);
            go.AddComponent<InitCallback>().Done = onInitComplete;
        }

        /// <summary>Logged in only when a test asked for it; otherwise cancelled, with no user and no token.</summary>
        public static void Login(string scope, FacebookDelegate callback)
        {
            UserId = _nextUserId ?? "";
            AccessToken = _nextAccessToken ?? "";
            _name = _nextName ?? "";
            _nextUserId = _nextAccessToken = _nextName = null;
            callback?.Invoke(new FBResult(AccessToken == "" ? "{\"cancelled\":true,\"error\":{\"message\":\"login cancelled, not logged in\"}}"
                : "{\"user_id\":\"" + UserId + "\",\"access_token\":\"" + AccessToken + "\"}"));
        }

        public static void Logout()
        {
            UserId = AccessToken = _name = "";
        }

        /// <summary>"me" answers the logged-in user's id and name, with no picture; anything else, or no login, is an error.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate callback)
        {
            callback?.Invoke(new FBResult(AccessToken == "" || !query.StartsWith("me?") ? NotLoggedIn
                : "{\"id\":\"" + UserId + "\",\"name\":\"" + _name + "\",\"picture\":{\"data\":{\"url\":\"\"}}}"));
        }

        public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
        {
            callback?.Invoke(new FBResult(NotLoggedIn));
        }

        public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource,
            string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
        {
            callback?.Invoke(new FBResult(NotLoggedIn));
        }
    }

    /// <summary>Runs Init's callback at its Start, on the frame after Init.</summary>
    internal sealed class InitCallback : UnityEngine.MonoBehaviour
    {
        public InitDelegate Done;

        private void Start()
        {
            Destroy(gameObject);
            Done?.Invoke();
        }
    }
}

namespace IFacebook.Common
{
    internal static class Namespace
    {
    }
}

namespace IFacebook.Model
{
    internal static class Namespace
    {
    }
}

namespace IFacebook.Request
{
    internal static class Namespace
    {
    }
}

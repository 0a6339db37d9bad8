// Stand-in for the Facebook SDK: it initialises at once and nobody is ever logged in, so every other call answers with an error.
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

        /// <summary>The answer as JSON; here always an error.</summary>
        public string Text { get; }
    }

    public static class FB
    {
        private const string NotLoggedIn = "{\"error\":{\"message\":\"not logged in\"}}";

        public static string UserId
        {
            get { return ""; }
        }

        public static string AccessToken
        {
            get { return ""; }
        }

        public static void Init(InitDelegate onInitComplete)
        {
            onInitComplete?.Invoke();
        }

        public static void Login(string scope, FacebookDelegate callback)
        {
            callback?.Invoke(new FBResult("{\"cancelled\":true,\"error\":{\"message\":\"login cancelled, not logged in\"}}"));
        }

        public static void Logout()
        {
        }

        public static void API(string query, HttpMethod method, FacebookDelegate callback)
        {
            callback?.Invoke(new FBResult(NotLoggedIn));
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

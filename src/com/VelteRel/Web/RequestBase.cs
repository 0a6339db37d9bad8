/*
 * Base of every web request. The serialized body holds client information, a method name and
 * parameters. The relative URI, expected response type, received response and completion callback
 * are kept out of JSON. Subclasses pass the URI and response type to the constructor and set
 * Method.
 */
namespace com.VelteRel.Web
{
    using System;

    public class RequestBase
    {
        [Pathfinding.Serialization.JsonFx.JsonIgnore]
        internal readonly string RelativeUri;

        [Pathfinding.Serialization.JsonFx.JsonIgnore]
        public readonly Type ResponseType;

        [Pathfinding.Serialization.JsonFx.JsonName("clnt")]
        public ClientInformation ClientInformation;

        [Pathfinding.Serialization.JsonFx.JsonName("method")]
        public string Method;

        [Pathfinding.Serialization.JsonFx.JsonName("params")]
        public RequestParamsBase Parameters;

        /// <summary>
        /// Filled after the reply arrives; completion handlers such as those in ConfigurationsDAO
        /// read it once Completed fires.
        /// </summary>
        [Pathfinding.Serialization.JsonFx.JsonIgnore]
        public ResponseBase Response { get; internal set; }

        [Pathfinding.Serialization.JsonFx.JsonIgnore]
        public Action Completed;

        internal void OnCompleted()
        {
            if (Completed != null)
                Completed();
        }

        public RequestBase() : this(string.Empty, typeof(ResponseBase))
        {
        }

        public RequestBase(string relativeUri, Type responseType)
        {
            RelativeUri = relativeUri;
            ResponseType = responseType;
            // Starts with empty parameters so params is never null unless replaced; callers such
            // as ConfigurationsDAO assign typed parameter objects.
            Parameters = new RequestParamsBase();
        }

        public override string ToString ()
        {
            return new System.Text.StringBuilder()
                .Append(RelativeUri)
                .Append(" : ")
                .Append(Method)
                .ToString();
        }
    }
}

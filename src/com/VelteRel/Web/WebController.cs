/*
 * Terminal web controller that serializes a request and sends it through the transport to the base
 * URI combined with the request's relative path. On completion it builds a ResponseBase. A
 * transport failure, or JSON that fails to deserialize, becomes an error response with Ok false;
 * otherwise the deserialized response is linked back to its request. The response is attached to
 * the request and its completion raised before any unprocessed error goes to WebErrorDispatcher.
 * Completion handlers can therefore set IsProcessed to suppress that dispatch.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Serializer;
using com.VelteRel.Utils;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;
using Privanor;

namespace com.VelteRel.Web
{
	public class WebController : IWebController
	{
		private readonly ITransportWrapper transport;
		private readonly Uri baseUri;
		private readonly ISerializer serializer;
		readonly Logger logger = LogManager.GetLogger("WebController");

		public WebController(ITransportWrapper transport, Uri baseUri, ISerializer serializer)
		{
			if(transport == null)
				throw new ArgumentNullException("transport");
			if(baseUri == null)
				throw new ArgumentNullException("baseUri");
			if(serializer == null)
				throw new ArgumentNullException("serializer");

			this.transport = transport;
			this.baseUri = baseUri;
			this.serializer = serializer;
		}

		public virtual void SendRequest(RequestBase request)
		{
			if (request == null)
				throw new ArgumentNullException("request");
			// Parameters must be non-null; requests without parameters pass an empty
			// RequestParamsBase.
			if (request.Parameters == null)
				throw new ArgumentException("Request.Parameters is null. Use RequestParamsBase for requests with no parameters.", "request");

			// If the relative part begins with a slash, Uri resolution replaces any path in
			// baseUri rather than appending to it.
			var uri = new Uri(baseUri, request.RelativeUri);
			ITransportRequest transportRequest = transport.Send(uri, Serialize(request));

			transportRequest.Completed += () =>
			{
				Finish(transportRequest, request);
			};
		}

		private void Finish(ITransportRequest transportRequest, RequestBase request)
		{
			ResponseBase response = null;

			if (transportRequest.IsError)
			{
				response = CreateTransportErrorResponse(request, transportRequest.Message);
			}
			else
			{
				try
				{
					response = Deserialize(transportRequest.ResponseData, request.ResponseType);

					// Only JsonDeserializationException is caught; other serializer failures
					// propagate out of the completion handler.
					response.Request = request;
				}
                catch(JsonDeserializationException ex)
				{
					logger.Error("Bad JSON response. {0}", ex);
					response = CreateJsonErrorResponse(request);
				}
			}

			request.Response = response;
			request.OnCompleted();

			if(response != null && !response.Ok && !response.Error.IsProcessed)
				PostProcessError(response);
		}

		protected void PostProcessError([NotNull] ResponseBase response)
		{
			WebErrorDispatcher.DispatchError(response.Error);
		}

		private ResponseBase Deserialize(string data, Type type)
		{
			return (ResponseBase) serializer.Deserialize(data, type);
		}

		private string Serialize(RequestBase request)
		{
			return serializer.Serialize(request);
		}

		protected static ResponseBase CreateTransportErrorResponse(
			[NotNull] RequestBase request, 
			[NotNull] string message)
		{
			return new ResponseBase
			{
				Method = request.Method, 
				Ok = false,
				Error = new WebError
				{ 
					Message = message, 
					IsProcessed = false
				},
				Request = request
			};
		}

		protected static ResponseBase CreateJsonErrorResponse(
			[NotNull] RequestBase request)
		{
			return new ResponseBase
			{
				Method = request.Method, 
				Ok = false, 
				Error = new WebError 
				{ 
					Message = "Bad response from server.", 
					IsProcessed = false
				},
				Request = request
			};
		}
	}
}

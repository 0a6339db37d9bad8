#region Using Directives
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using com.VelteRel.Web;
using com.VelteRel.Debug;
using com.VelteRel.Error;
using com.VelteRel;

using Privanor;
using Privanor.Publishers;
using Privanor.Serialization.AsPlainText;
using Privanor.Serialization.AsJSON;
#endregion

public class TransportRequest : ITransportRequest
{
    /// <summary>
    /// Fallback body shaped like a failed server response.
    /// </summary>
    private const string ERROR_BODY_JSON = "{\"ok\":false,\"result\":{},\"error\":{\"code\":\"1\"}}";

    private readonly Logger logger = InitLog.GetLogger("TransportRequest");
    private readonly WWW www;

    private static Action ng; 

    public event Action Completed;

    public string Message { get; private set; }

    public bool IsChecked { get; set; }

    public TransportRequest(Uri uri, string data)
    {
        IsChecked = false;
        
        // throwOnInvalidBytes is true, so a payload with invalid surrogates throws here instead of
        // being silently replaced.
        Encoding bodyEncoding = new UTF8Encoding(true, true);
        logger.Info("Request {0}\r\nPayload: {1}", uri.AbsoluteUri, data);

		byte[] bytes_data = bodyEncoding.GetBytes(data);

        DebugManager.Log("----TransportRequest " + string.Format("Request {0}\r\nPayload: {1}", uri.AbsoluteUri, data));

        // Passing a body makes WWW send a POST, and the request starts at once.
        www = new WWW(uri.AbsoluteUri, bytes_data, Headers);
    }

    public string Url { get { return www.url; } }
    public bool IsCompleted { get { return www.isDone; } }
    public bool IsError { get; private set; }

    /// <summary>
    /// Shared by every request; marks the body as JSON.
    /// </summary>
    private static readonly Dictionary<string, string> Headers = new Dictionary<string, string>()
    { 
        { "Content-type", "application/json" }
    };

    public string ResponseData
    {
        get
        {
            try
            {
                // Each read on a failed request reports to ErrorsManager again, so reading
                // ResponseData twice reports the same error twice.
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.Log("ResponseData eror = " + www.error);
                   
                    // The status is found by substring in the error text: 404 reports code 2, 502
                    // code 3, anything else code 1.
                    if (www.error.Contains("404"))
                    {
                        ErrorsManager.ErrorHandle(new ErrorData(string.Empty, ErrorType.Desable, ERROR_BODY_JSON, ERROR_BODY_JSON, "2"));
                    } else if (www.error.Contains("502"))
                    {
                        ErrorsManager.ErrorHandle(new ErrorData(string.Empty, ErrorType.Desable, ERROR_BODY_JSON, ERROR_BODY_JSON, "3"));
                    }else
                    {
                        ErrorsManager.ErrorHandle(new ErrorData(string.Empty, ErrorType.Desable, ERROR_BODY_JSON, ERROR_BODY_JSON, "1")); 
                    }
                    
                    return ERROR_BODY_JSON;
                }

                // An HTML page in place of JSON is returned as the fallback body without being
                // reported.
                if (www.text.Contains("<html>"))
                    return ERROR_BODY_JSON;

                return www.text;
            }
            catch (Exception)
            {
                Debug.Log("ResponseData eror");
                return ERROR_BODY_JSON;
            }
        }
    }

    private void HandlError()
    {
        Debug.Log("ResponseData eror");
        ErrorsManager.DispatchError("Error", "Error", delegate() { Application.LoadLevel("Authorization"); }, string.Empty);
    }

    public void OnCompleted()
    {
        // Needs IsCompleted to be true first; the error text from WWW decides IsError.
        IsError = !String.IsNullOrEmpty(www.error);
        if (IsError)
        {
            Message = www.error;
            logger.Error("Response {0}\r\nHTTP error: {1}",
                Url,
                Message);
        }
        else
        {
            Message = "OK";
            logger.Info("Response {0}\r\nData: {1}",
                Url,
                ResponseData);
        }

        // On the error path this read of ResponseData is what reports the error to ErrorsManager.
        DebugManager.Log("----TransportRequest Response = " + ResponseData);

        // Handlers run synchronously after IsError and Message are set.
        if (Completed != null)
            Completed();
    }
}

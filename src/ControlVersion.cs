using System;
using com.VelteRel;
using com.VelteRel.Serializer;
using UnityEngine;
using com.VelteRel.Web;

/// <summary>
/// Asks the server whether an app version is allowed. Call SetBaseUrl before CheckVersion, because
/// a null base Uri fails.
/// </summary>
public class ControlVersion : MonoBehaviour
{

    private const string _api = "/api/status/";

    private WWW _www;
    private Uri _uri;

    private ResponseBase _response;

    public event Action<bool> Completed;  
    
    
    public string Message { get; private set; }
   
    void Start ()
    {
    }
	
	/// <summary>
	/// Completion is checked every frame. The request is dropped once its answer is read, so
	/// OnCompleted runs once.
	/// </summary>
	void Update ()
	{
    	if (IsCompleted)
	    {
		    OnCompleted();
		    _www = null;
	    }
    }

    public void CheckVersion(string version)
    {
        var uri = new Uri(_uri, _api + version);

        _www = new WWW(uri.AbsoluteUri);
    }

    public void SetBaseUrl(string url)
    {
        _uri = new Uri(url);
    }

    public bool IsCompleted
    {
        get { return _www != null && _www.isDone; }
    }

    public bool IsError { get; private set; }

    public void OnCompleted()
    {
        IsError = !string.IsNullOrEmpty(_www.error);

        // A network error is reported as unsupported (false), so listeners still get a result.
        if (IsError)
        {
            if (Completed != null) Completed(false);
        }
        else
        {
            var serializer = new JsonFxSerializer();

            _response = serializer.Deserialize(_www.text, typeof(ResponseBase)) as ResponseBase;

            // A reply that cannot be parsed counts as unsupported (false).
            if (Completed != null) Completed(_response != null && _response.Ok);

        }
    }
}

/*
 * Sets up and exposes one static web controller for JSON requests. SetBaseUrl must be called
 * first: it stores the base Uri and rebuilds the transport wrapper and a WebController wrapped in
 * a NetworkErrorFilter. Init also creates, once, a persistent GameObject carrying this component,
 * whose Update polls the transport wrapper every frame so finished requests get handled. The
 * accessors and send methods throw InvalidOperationException until SetBaseUrl has run.
 */
#region Using Directives
using System;

using com.VelteRel;
using com.VelteRel.Web;
using com.VelteRel.Serializer;

using JetBrains.Annotations;

using Privanor;
using Privanor.Publishers;
using Privanor.Serialization.AsPlainText;
using Privanor.Serialization.AsJSON;

using UnityEngine;

#endregion

/// <summary>
/// Controller for executing JSON requests in Unity.
/// </summary>
public class UnityWebController : MonoBehaviour
{
    #region Static
    private static Logger _logger;

    private static GameObject _webControllerGO;
    private static IWebController _webController;
    private static bool _initialized;
    private static TransportWrapper _transportWrapper;

    public static Uri BaseUrl { get; private set; }

    public static void SetBaseUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
            throw new ArgumentException("Url can not be null or empty.", "url");

        // new Uri throws on a malformed address before any field changes, leaving the previous
        // setup in place.
        BaseUrl = new Uri(url);
        // Clearing the flag forces Init to rebuild everything for the new base URL.
        _initialized = false;
        Init();
    }

    private static void Init()
    {
        if (_initialized)
            return;


        if (_logger == null)
        {
            _logger = InitLog.GetLogger("TDWebController");
        }

        // A wrapper replaced by a later SetBaseUrl is no longer polled by Update.
        _transportWrapper = new TransportWrapper();
        _logger.Info("Using base URI {0}.", BaseUrl);
        _webController = new WebController(_transportWrapper, BaseUrl, new JsonFxSerializer());
        // Requests pass through the error filter first, then reach the inner WebController.
        _webController = new NetworkErrorFilter(_webController);

        // The host object is created only once and survives scene loads, even across repeated
        // SetBaseUrl calls.
        if (_webControllerGO == null)
        {
            _webControllerGO = new GameObject("__TDWebController");
            _webControllerGO.AddComponent<UnityWebController>();
            DontDestroyOnLoad(_webControllerGO);
        }

        _initialized = true;
    }

    public static IWebController WebController
    {
        get
        {
            if (!_initialized)
                throw new InvalidOperationException(
                    "TDWebController not initialized. Call SetBaseUrl(string) before using it.");

            return _webController;
        }
    }

    public static Security Security
    {
        get
        {
            if (!_initialized)
                throw new InvalidOperationException(
                    "TDWebController not initialized. Call SetBaseUrl(string) before using it.");


            // After the initialisation check it yields null.
            return null;
        }
    }

    public static void SendRequest(RequestBase request)
    {
        if (!_initialized)
            throw new InvalidOperationException(
                "TDWebController not initialized. Call SetBaseUrl(string) before using it.");

        _webController.SendRequest(request);
    }

    public static void SendRequestSafe(RequestBase request)
    {
        if (!_initialized)
            throw new InvalidOperationException(
                "TDWebController not initialized. Call SetBaseUrl(string) before using it.");

        // Same call as SendRequest in this class.
        _webController.SendRequest(request);
    }

    #endregion
    // ReSharper disable UnusedMember.Local
    [UsedImplicitly]
    private void Update()
    {
        // This polling lets finished requests be processed; it is skipped until Init has created
        // the wrapper.
        if (_transportWrapper != null)
            _transportWrapper.CheckForCompleted();
    }
    // ReSharper restore UnusedMember.Local
}

/*
 * Queues web requests and lets the caller poll for their completion. Send creates a request and
 * stores it. Each CheckForCompleted call runs the completion handler of every finished request
 * once, then drops that request from the list. Completion is reported only while something keeps
 * calling CheckForCompleted.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Web;
using Privanor;


/// <summary>
///   It serves as a wrapper for communication with server through web.
/// </summary>
public class TransportWrapper : ITransportWrapper
{
    private readonly Logger logger = InitLog.GetLogger("TransportWrapper");
    private readonly List<TransportRequest> transportRequests;

    public TransportWrapper()
    {
        transportRequests = new List<TransportRequest>();
    }

    #region ITransportWrapper Members

    public ITransportRequest Send(Uri uri, string data)
    {
        var request = new TransportRequest(uri, data);
        transportRequests.Add(request);
        return request;
    }

    #endregion


    /// <summary>
    /// Checks for completed requests.
    /// </summary>
    public void CheckForCompleted()
    {
        // The loop runs over a copy, so a completion handler that calls Send can add to the list
        // without disturbing the iteration.
        new List<TransportRequest>(transportRequests).ForEach(Check);
        transportRequests.RemoveAll(c => c.IsCompleted && c.IsChecked);
    }

    private void Check(TransportRequest request)
    {
        if (request.IsCompleted)
            try
            {
                // The request is marked as checked before its handler runs. A handler that throws
                // is logged, and its request is still removed instead of running again.
                request.IsChecked = true;
                request.OnCompleted();
            }
            catch (Exception e)
            {
                logger.Error(e.ToString());
            }
    }
}

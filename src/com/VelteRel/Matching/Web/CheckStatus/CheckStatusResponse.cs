/*
 * Reply to checkStatus, identical in shape to the enterMatching response.
 */
namespace com.VelteRel.Matching.Web.CheckStatus
{
    internal class CheckStatusResponse : EnterMatching.EnterMatchingResponse
    {
    }
}

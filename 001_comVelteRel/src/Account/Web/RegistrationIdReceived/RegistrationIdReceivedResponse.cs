namespace com.VelteRel.Account.Web.RegistrationIdReceived
{
    using Pathfinding.Serialization.JsonFx;
    using com.VelteRel.Web;

    /// <summary>
    /// Declares no members and does not derive from ResponseBase.
    /// </summary>
    internal class RegistrationIdReceivedResponse
    {}
}

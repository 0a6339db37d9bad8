namespace com.VelteRel.Account.Web.RegistrationIdReceived
{
    using Pathfinding.Serialization.JsonFx;
    using com.VelteRel.Web;

    /// <summary>
    /// Declares no members; only the envelope is read.
    /// </summary>
    internal class RegistrationIdReceivedResponse : ResponseBase
    {}
}

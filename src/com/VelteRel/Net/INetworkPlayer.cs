/*
 * A peer that the server reports as joining or leaving, known by its GUID string.
 */
namespace com.VelteRel.Net
{
    public interface INetworkPlayer
    {
        string GUID { get; }
    }
}

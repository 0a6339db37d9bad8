namespace com.VelteRel.Net
{
    public interface INetworkPlayer
    {
    }
}

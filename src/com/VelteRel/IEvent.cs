/*
 * Marker interface with no members; implementing it adds no behaviour.
 */
namespace com.VelteRel
{
    public interface IEvent
    {
    }
}

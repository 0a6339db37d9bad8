/*
 * Contract for objects holding a settable IParameter.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IHasParameter
    {
        IParameter Parameter { get; set; }
    }
}

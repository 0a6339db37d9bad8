/*
 * Head icon parameter with a sprite name and activation calls.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface ICharacterHeadIconWidgetArg : IParameter
    {
        string IconSpiteName { get; }
        void Active();
        void Deactive();
    }
}

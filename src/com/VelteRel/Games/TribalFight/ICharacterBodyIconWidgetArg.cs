/*
 * Icon parameter with a texture name, Active and Deactive calls, and an IsActive flag.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface ICharacterBodyIconWidgetArg : IParameter
    {
        string IconTextureName { get; }
        void Active();
        void Deactive();
        bool IsActive { get; }
    }
}

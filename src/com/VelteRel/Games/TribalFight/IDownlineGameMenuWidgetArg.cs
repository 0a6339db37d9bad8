/*
 * Menu parameter: character, nickname, gold, silver and scroll actions, and a GotoBack action with
 * an IsShowBack flag.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IDownlineGameMenuWidgetArg : IParameter
    {
        CharacterType CharacterType { get; }
        string Nickname { get; }
        void OpenGoldShop();
        void OpenSilverShop();
        void GotoBack();
        void OpenScroll();
        bool IsShowBack { get; }
    }
}

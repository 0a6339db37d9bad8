/*
 * Purchase item parameter: Buy in a chosen currency, an availability flag and three display
 * strings.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IIAPItemWidgetArg : IParameter
    {
        void Buy(com.VelteRel.CurrencyType currencyType);
        bool IsAvailable { get; }
        string ButtonText { get; }
        string TitleText { get; }
        string NameText { get; }
    }
}

/*
 * Challenge parameter: message id, readiness, timer, cost, character and a Challenge action.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IBrutalRewardWidgetArg : IParameter
    {
        string MessageId { get; }
        bool IsReady { get; }
        int Timer { get; }
        int Cost { get; }
        CharacterType Character { get; }
        void Challenge();
    }
}

/*
 * Revenge parameter exposing the message id, attacker and stolen details, and a Revenge action.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IRevengeWidgetArg : IParameter
    {
        string MessageId { get; }
        InBox.Data.Message.InBoxMessageRevenge.SCAttacker Attacker { get; }
        InBox.Data.Message.InBoxMessageRevenge.SCStolen Stolen { get; }
        void Revenge();
    }
}

/*
 * Handles IKey input for an IFighter and exposes the Invoker and ICommandFactory it uses; Reset is
 * part of the contract.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight
{
    public interface IKeyHandler
    {
        IFighter Fighter { get; }
        Invoker Invoker { get; }
        ICommandFactory CommandFactory { get; }        
        void Handle(IKey key);
        void Reset();
    }
}

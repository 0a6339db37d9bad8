/*
 * Creates a Command by name, bound to the given receiving IFighter.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight
{
    public interface ICommandFactory
    {
        Command CreateCommand(string commandName, IFighter reciever);
    }
}

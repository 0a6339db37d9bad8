/*
 * A command of type None, the same type the parameterless base constructor sets.
 */
namespace com.VelteRel.Games.TribalFight.Commands
{
    public class NoneCommand : CommandOld
    {
        public NoneCommand() : base(CommandType.None)
        {

        }
    }
}

/*
 * A command of type Still, sent through the inherited Execute.
 */
namespace com.VelteRel.Games.TribalFight.Commands
{
    public class IdleCommand : CommandOld
    {
        public IdleCommand() : base(CommandType.Still)
        {
            
        }
    }
}

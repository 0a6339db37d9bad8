/*
 * Defines a command made of a type and its attributes, which passes itself to a given send
 * delegate along with a fighter id; a subclass for the Empty type sends nothing.
 */
using System.Collections.Generic;

using com.VelteRel.Games.TribalFight.Data.Fighter.Command;

namespace com.VelteRel.Games.TribalFight.Commands
{
    public class CommandOld : HasAttributes
    {
        public CommandType Type;

        /// <summary>
        /// Combo and StrongIpmact match directly; any other type counts when its enum name contains
        /// "Spell" or it is Feint, so a new enum value with Spell in its name becomes an impact
        /// without changing this method.
        /// </summary>
        public static bool IsImpact(CommandType commandType)
        {
            switch (commandType)
            {
                case CommandType.Combo:
                case CommandType.StrongIpmact:
                    return true;
                default:
                    if (commandType.ToString().Contains("Spell") || commandType == CommandType.Feint)
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        public CommandOld()
        {
            Type = CommandType.None;
        }

        public CommandOld(CommandType commandType)
        {
            Type = commandType;
        }

        public CommandOld(CommandType commandType, Dictionary<string, object> attributes)
        {
            Type = commandType;
            Attributes = attributes;
        }

        public virtual void Execute(string fighterId, SendCommand sendCommand)
        {
            sendCommand(fighterId, this);
        }
    }

    public class EmptyCommandOld : CommandOld
    {
        public EmptyCommandOld() : base(CommandType.Empty)
        {

        }

        /// <summary>
        /// Left empty so that an Empty command never reaches the send delegate.
        /// </summary>
        public override void Execute(string fighterId, SendCommand sendCommand)
        {

        }
    }
}

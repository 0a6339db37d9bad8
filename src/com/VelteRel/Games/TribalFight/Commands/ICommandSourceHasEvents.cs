/*
 * Lets a command source push each command to subscribers through an event.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Commands
{
  public interface ICommandSourceHasEvents
  {
    event Action<CommandOld> OnCommand;
  }
}

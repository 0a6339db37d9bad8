/*
 * Merges a player's incoming command into the shared per-player command queue, then decides
 * whether the fight screenplay is built now. First the replace-or-enqueue rules run against that
 * player's head command, then both players' heads are peeked. An urgent head unfreezes the build
 * and runs it at once; the build is held while only one side has a command and released otherwise.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using System;
using System.Linq;
using com.VelteRel.Utils;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.ScreenplayCore;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Events;

namespace com.VelteRel.Games.TribalFight.Handlers
{
    public class NCCommandEventHandler : GameEventHandlerCore
    {
        public override void Handle(IGameEvent gameEvent, IGameData gameData)
        {
            CommandEvent e = gameEvent as CommandEvent;
            NCCommandQueueData commands = (NCCommandQueueData)gameData.GetData<NCCommandQueueData>();
            RefereeData referee = (RefereeData)gameData.GetData<RefereeData>();
            // Only players[0] and players[1] are read, so at least two fighters must be present.
            IFighter[] players = ((Players)gameData.GetData<Players>()).ToArray<IFighter>();

            if (e != null&& commands != null && referee != null && players != null)
            {
                // Takes the fighter whose ID matches the sender, falling back to players[1]; it is
                // used only for the log line.
                IFighter opponent = players[0].ID == e.PlayerId ? players[0] : players[1];
                DebugManager.Log("e.Command.Type = " + e.Command.Type + " character = " + opponent.Data.CharacterType);

                // While the head is OutOfBalance, every new command from that player is dropped.
                if (commands.HasCommand(e.PlayerId) && commands.PeekCommand(e.PlayerId).Type == CommandType.OutOfBalance)
                {
                    return;
                }

                // A non-Still command replaces the existing head only in the cases below and is
                // otherwise discarded. A Still command, or any command for an empty queue, is
                // queued instead.
                if (commands.HasCommand(e.PlayerId) && e.Command.Type != CommandType.Still)
                {
                    if (commands.PeekCommand(e.PlayerId).Type == CommandType.Still|| commands.PeekCommand(e.PlayerId).Type == CommandType.WatingShot
                        || commands.PeekCommand(e.PlayerId).Type == CommandType.WatingLong)
                    {
                        commands.RewriteCommand(e.PlayerId, e.Command);
                    }
                    else if (commands.PeekCommand(e.PlayerId).Type == CommandType.Combo && e.Command.Type == CommandType.StrongIpmact)
                    {
                        commands.RewriteCommand(e.PlayerId, e.Command);
                    }
                    else if (commands.PeekCommand(e.PlayerId).Type == CommandType.Combo && (e.Command.Type == CommandType.Spell
                        || e.Command.Type == CommandType.Feint))
                    {
                        commands.RewriteCommand(e.PlayerId, e.Command);
                    }
                    else if (e.Command.Type.ToString().Contains("Move"))
                    {
                        // Any command type whose enum name contains "Move" replaces the head,
                        // whatever the head is.
                        commands.RewriteCommand(e.PlayerId, e.Command);
                    }
                }
                else
                {
                    commands.EnqueueCommand(e.PlayerId, e.Command);
                }

                // Null means that player has nothing queued.
                CommandOld command1 = commands.PeekCommand(players[0].ID);
                CommandOld command2 = commands.PeekCommand(players[1].ID);

                if (CallRefereeImadiatly(command1) || CallRefereeImadiatly(command2))
                {
                    FreezersManager.UnfreezeExecution(ExecutionFrozenType.BuildScreenplay.ToString());//unfreeze

                    ScreenplayManager.I.BuildScreenplay();
                }

                // fix id 10150
                if ((command1 != null && command2 == null) || (command1 == null && command2 != null))
                {
                    // The build is held while exactly one side has a command; the else branch
                    // lifts the hold when both or neither have one.
                    FreezersManager.FreezeExecution(ExecutionFrozenType.BuildScreenplay.ToString(), 0.01f, null); //freeze
                }
                else
                {
                    FreezersManager.UnfreezeExecution(ExecutionFrozenType.BuildScreenplay.ToString());//unfreeze
                }
            }
        }

        /// <summary>
        /// Returns true for types resolved without waiting for the other player: OutOfBalance,
        /// DefenceStart, DefenceEnd, Spell, Feint and any Move type. Null gives false.
        /// </summary>
        private bool CallRefereeImadiatly(CommandOld command)
        {
            if (command == null)
                return false;

            if (command.Type == CommandType.OutOfBalance || command.Type == CommandType.DefenceStart || command.Type == CommandType.DefenceEnd
                || command.Type == CommandType.Spell || command.Type == CommandType.Feint || command.Type.ToString().Contains("Move"))
            {
                return true;
            }

            return false;
        }
    }
}

/*
 * Queues a command sent by one player, then adjusts the other fighter's head command to match it.
 * After queuing, four checks run in a fixed order, each twice with the roles swapped: combo, super
 * kick, spell, defence. Each check gives the other fighter a Still command when that fighter has
 * none, or retypes a None command as Still. The combo, spell and defence checks also clear busy
 * flags. Last, the BuildScreenplay execution step is frozen while exactly one fighter has a queued
 * command and unfrozen otherwise.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Utils;
using UnityEngine;

namespace com.VelteRel.Games.TribalFight.Handlers
{
    public class CommandEventHandler : GameEventHandlerCore
    {
        public override void Handle(IGameEvent gameEvent, IGameData gameData)
        {
            CommandEvent commandEvent = gameEvent as CommandEvent;
            CommandQueueData commandQueueData = (CommandQueueData)gameData.GetData<CommandQueueData>();
            RefereeData refereeData = (RefereeData)gameData.GetData<RefereeData>();
            // Entries 0 and 1 are used below as the two fighters, so the players collection must
            // hold at least two or the indexing throws.
            IFighter[] fighters = ((Players)gameData.GetData<Players>()).ToArray<IFighter>();

            // A different event type, or missing queue or referee data, ends the handling before
            // anything is queued; refereeData is only used for this check.
            if (commandEvent == null || commandQueueData == null || refereeData == null || fighters == null)
            {
                return;
            }

            commandQueueData.EnqueueCommand(commandEvent.PlayerId, commandEvent.Command);
            commandQueueData.HasCommand(commandEvent.PlayerId);

            // The order matters because a check may enqueue a Still command that the later checks
            // then peek.
            CheckForSerialCombo(fighters[0], fighters[1], commandQueueData);
            CheckForSerialCombo(fighters[1], fighters[0], commandQueueData);

            CheckForRage(fighters[0], fighters[1], commandQueueData);
            CheckForRage(fighters[1], fighters[0], commandQueueData);

            CheckForSpell(fighters[0], fighters[1], commandQueueData);
            CheckForSpell(fighters[1], fighters[0], commandQueueData);

            CheckForDefense(fighters[0], fighters[1], commandQueueData);
            CheckForDefense(fighters[1], fighters[0], commandQueueData);

            // Example: fighter 0 sends a Combo while fighter 1 has nothing queued; the combo check
            // queues Still for fighter 1, so both entries here are non-null and the freeze is
            // lifted.
            var commands = new []{commandQueueData.PeekCommand(fighters[0].ID), commandQueueData.PeekCommand(fighters[1].ID)};
			
            // Exactly one side with a command freezes BuildScreenplay with 0.1 and a null third
            // argument; both or neither having one unfreezes it under the same name.
            if((commands[0] != null && commands[1] == null) || (commands[0] == null && commands[1] != null))
            {
                FreezersManager.FreezeExecution(nameof(ExecutionFrozenType.BuildScreenplay), 0.1f, null);
            }
            else
            {
                FreezersManager.UnfreezeExecution(nameof(ExecutionFrozenType.BuildScreenplay));
            }
        }

        /// <summary>
        /// Linear search that returns the first fighter whose ID equals id, or null when none
        /// matches.
        /// </summary>
        IFighter GetFighterById(string id, IFighter[] fighters)
        {
            foreach (var fighter in fighters)
            {
                if (fighter.ID == id)
                {
                    return fighter;
                }
                
            }

            return null;
        }
        
        /// <summary>
        /// When the fighter's head command is a Combo, clears the opponent's busy flag and makes
        /// sure the opponent has a Still command. If the opponent has no command, a new one is
        /// queued. If its command is None, that command is retyped in place. Any other opponent
        /// command is left as it is.
        /// </summary>
        void CheckForSerialCombo(IFighter fighter, IFighter opponent, CommandQueueData queue)
        {
            var commandFighter = queue.PeekCommand(fighter.ID);
            var commandOpponent = queue.PeekCommand(opponent.ID);

            if (commandFighter != null && commandFighter.Type == CommandType.Combo)
            {
                opponent.IsBusy = false;
                if (commandOpponent == null)
                {
                    // The new Still command copies the fighter's Distance attribute, read as a
                    // float, under the same key, so both commands carry the same distance value.
                    var attributes = new System.Collections.Generic.Dictionary<string, object> { { nameof(AttributesType.Distance), commandFighter.GetAttribute<float>(nameof(AttributesType.Distance)) } };
                    commandOpponent = new CommandOld(CommandType.Still, attributes);
                    queue.EnqueueCommand(opponent.ID, commandOpponent);
                }
                else if(commandOpponent.Type == CommandType.None)
                {
                    commandOpponent.Type = CommandType.Still;
                }
            }
        }

		/// <summary>
		/// Same pattern as the combo check, triggered by a Defence command; only the opponent's
		/// busy flag is cleared.
		/// </summary>
		void CheckForDefense(IFighter fighter, IFighter opponent, CommandQueueData queue)
		{
			var commandFighter = queue.PeekCommand(fighter.ID);
			var commandOpponent = queue.PeekCommand(opponent.ID);

			if (commandFighter != null && commandFighter.Type == CommandType.Defence)
			{
				opponent.IsBusy = false;
				if (commandOpponent == null)
				{
					var attributes = new System.Collections.Generic.Dictionary<string, object> { { nameof(AttributesType.Distance), commandFighter.GetAttribute<float>(nameof(AttributesType.Distance)) } };
					commandOpponent = new CommandOld(CommandType.Still, attributes);
					queue.EnqueueCommand(opponent.ID, commandOpponent);
				}
				else if(commandOpponent.Type == CommandType.None)
				{
					commandOpponent.Type = CommandType.Still;
				}
			}
		}

		/// <summary>
		/// Same pattern for Spell or Spell2, except that both fighters' busy flags are cleared, not
		/// only the opponent's.
		/// </summary>
		void CheckForSpell(IFighter fighter, IFighter opponent, CommandQueueData queue)
		{
			var commandFighter = queue.PeekCommand(fighter.ID);
			var commandOpponent = queue.PeekCommand(opponent.ID);

            if (commandFighter != null && (commandFighter.Type == CommandType.Spell || commandFighter.Type == CommandType.Spell2))
            {
                opponent.IsBusy = fighter.IsBusy = false;
                if (commandOpponent == null)
                {
                    var attributes = new System.Collections.Generic.Dictionary<string, object> { { nameof(AttributesType.Distance), commandFighter.GetAttribute<float>(nameof(AttributesType.Distance)) } };
                    commandOpponent = new CommandOld(CommandType.Still, attributes);
                    queue.EnqueueCommand(opponent.ID, commandOpponent);
                }
                else if(commandOpponent.Type == CommandType.None)
                {
                    commandOpponent.Type = CommandType.Still;
                }
            }
        }

        /// <summary>
        /// Same pattern for a SuperKick command, but no busy flag is changed.
        /// </summary>
        void CheckForRage(IFighter fighter, IFighter opponent, CommandQueueData queue)
        {
            var commandFighter = queue.PeekCommand(fighter.ID);
            var commandOpponent = queue.PeekCommand(opponent.ID);

            if (commandFighter != null)
            {
                if ((commandFighter.Type == CommandType.SuperKick))
                {
                    if (commandOpponent == null)
                    {
                        var attributes = new System.Collections.Generic.Dictionary<string, object> { { nameof(AttributesType.Distance), commandFighter.GetAttribute<float>(nameof(AttributesType.Distance)) } };
                        commandOpponent = new CommandOld(CommandType.Still, attributes);
                        queue.EnqueueCommand(opponent.ID, commandOpponent);
                    }
                    else if(commandOpponent.Type == CommandType.None)
                    {
                        commandOpponent.Type = CommandType.Still;
                    }
                }
            }
        }
    }
}

/*
 * Pairs one fighter with one command and, when constructed, derives the combo id and sequence
 * index from the command's attributes and the action and animation from its type. Action and
 * Animation stay writable afterwards, while the rest is readonly.
 */
using System;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Actions;

namespace com.VelteRel.Games.TribalFight.ScreenplayCore
{
    public class ScreenplayRawData
    {
        public readonly IFighter Actor;
        public readonly CommandOld Command;

        public ActionType Action;
        public AnimationActionType Animation;

        public readonly string ComboId;
        public readonly int ComboSequenceIndex;


        public ScreenplayRawData(IFighter actor, CommandOld command)
        {
            Actor = actor;
            Command = command;

            // The command must be non-null, since its attributes are read by the AttributesType
            // names as strings.
            ComboId = Command.GetAttribute<string>(AttributesType.ComboId.ToString());
            ComboSequenceIndex = Command.GetAttribute<int>(AttributesType.ComboSequenceIndex.ToString());            

            // Action is converted before Animation because the animation is derived from the
            // action, not from the command type.
            Action = CommandConverter.I.ConvertToAction(Command.Type);
            Animation = AnimationsConverter.I.ConvertActionToAnimation(Action);
        }
    }
}

/*
 * One element of a combo: the command that triggers it, its ActionAnimationPair, its damage value,
 * its element type, and whether it must be repeated when missed.
 */
using System;
using com.VelteRel.Games.TribalFight.Actions;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Combos
{
    public class ComboSequencePart
    {                    
        /// <summary>
        /// Command can still be changed within the assembly, while every other member is fixed at
        /// construction.
        /// </summary>
        public CommandType Command { get; internal set; }
        public readonly ActionAnimationPair Pair;
        public readonly float Damage;
        public readonly ComboElementType Type;
        public readonly bool IsNeedRepeatIfMissed;
        
        public ComboSequencePart(CommandType command, ActionAnimationPair pair, float damageValue,             
            ComboElementType type = ComboElementType.Simple, bool isNeedRepeatIfMissed = false)
        {
            this.Command = command;
            this.Pair = pair;            
            this.Damage = damageValue;
            this.Type = type;
            this.IsNeedRepeatIfMissed = isNeedRepeatIfMissed;
        }        
    }
}

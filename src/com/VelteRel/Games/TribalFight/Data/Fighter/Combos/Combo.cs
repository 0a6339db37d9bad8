using System;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Combos
{
    /// <summary>
    /// A combo and how far it has been entered: Index is the last part done (-1 before the first),
    /// Status is Possible while parts remain and Done once the last part is set.
    /// </summary>
    public class Combo
    {
        public readonly string Id;
        public readonly ComboType Type;
        public readonly CharacterType Character;
        public readonly ComboSequencePart[] Sequence;

        public int Index { get; private set; }
        public ComboStatus Status { get; private set; }

        public Combo(string id, ComboType type, CharacterType character, params ComboSequencePart[] sequence)
        {
            Id = id;
            Type = type;
            Character = character;
            Sequence = sequence;
            Index = -1;
            Status = ComboStatus.None;
        }

        /// <summary>
        /// The part expected next; once the combo is done, the last part.
        /// </summary>
        public ComboSequencePart CurrentlySequencePart
        {
            get { return Sequence[Math.Min(Index + 1, Sequence.Length - 1)]; }
        }

        /// <summary>
        /// Advances when the command is the one the next part needs; any other command, or a done
        /// combo, is left as it is.
        /// </summary>
        public void Set(CommandType command)
        {
            if (Status != ComboStatus.Done && CurrentlySequencePart.Command == command)
            {
                Index++;
                Status = Index == Sequence.Length - 1 ? ComboStatus.Done : ComboStatus.Possible;
            }
        }

        /// <summary>
        /// The same combo, not yet entered.
        /// </summary>
        public Combo GetCopy()
        {
            return new Combo(Id, Type, Character, Sequence);
        }

        /// <summary>
        /// Combo actions are the ones with "Combo" in their name.
        /// </summary>
        public static bool IsComboAction(ActionType action)
        {
            return action.ToString().Contains("Combo");
        }

        /// <summary>
        /// The basic action a combo action plays (KickComboEnd is a Kick); other actions come back
        /// unchanged.
        /// </summary>
        public static ActionType ConvertComboActionToAction(ActionType action)
        {
            switch (action)
            {
                case ActionType.KickCombo:
                case ActionType.KickComboEnd:
                case ActionType.KickComboLong:
                    return ActionType.Kick;
                case ActionType.PunchCombo:
                case ActionType.PunchComboEnd:
                    return ActionType.Punch;
                case ActionType.StrongPunchCombo:
                case ActionType.StrongPunchComboEnd:
                    return ActionType.StrongPunch;
                case ActionType.SwipeCombo:
                case ActionType.SwipeComboEnd:
                    return ActionType.Swipe;
                default:
                    return action;
            }
        }
    }
}

using System;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// The serial combo of a fighter on this device: it tells whether a command is the next part
    /// of the current combo, and finds a combo by id for the referee.
    /// </summary>
    public class FighterSerialComboClient : FighterSerialCombo
    {
        public FighterSerialComboClient(float timeOutCombo, IFighter childHandler, params Combo[] combos)
            : base(timeOutCombo, childHandler, combos)
        {
        }

        public bool Check(CommandType command)
        {
            return CurrentlyCombo != null && CurrentlyCombo.Status != ComboStatus.Done
                && CurrentlyCombo.CurrentlySequencePart.Command == command;
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public Combo GetComboById(string id)
        {
            return Array.Find(Combos, c => c.Id == id);
        }
    }
}

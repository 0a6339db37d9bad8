/*
 * Chooses the automatic fighter's next command each time the base class asks for one, reading the
 * fighter's spell, defence, rage and combo components from Root. A pending combo supplies a first
 * candidate. An activated spell, defence or rage then replaces it, in that order of priority. The
 * class also maps the battle phase to the source type reported for commands.
 */
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Command
{
    public class AutoFighterCommand : AbstractFighterCommand
    {
        private FighterSpell _fighterSpell;
        private FighterDefence _fighterDefence;
        private FighterRage _fighterRage;
        private FighterSerialComboClient _fighterCombo;

        public AutoFighterCommand(SendCommand sendCommand, BufferCommandOld buffer,
            IFighter childHandler) : base(sendCommand, buffer, childHandler)
        {
        }

        /// <summary>
        /// Components are looked up again on every call, so the fields only hold what the latest
        /// call found.
        /// </summary>
        protected override CommandOld GetCommand()
        {
            _fighterSpell = Root.GetComponent<FighterSpell>();

            _fighterDefence = Root.GetComponent<FighterDefence>();

            _fighterRage = Root.GetComponent<FighterRage>();

            _fighterCombo = Root.GetComponent<FighterSerialComboClient>();

            // The empty command is returned when no combo is pending and no spell, defence or rage
            // is activated.
            CommandOld command = new EmptyCommandOld();

            //1. проверяем комбо, есть ли уже доступное комбо, нужно первое из них и добить
            if (_fighterCombo.CurrentlyCombo != null)
            {
                Combo combo = _fighterCombo.CurrentlyCombo;

                int index = combo.Index;

                // Example: an Index of -1 with a three-step sequence becomes 0 here, then 2 below,
                // so the combo's last step is chosen.
                if (index < 0)
                {
                    index += 1;
                }

                if (index < _fighterCombo.CurrentlyCombo.Sequence.Length)
                {
                    //добиваем тут
                    index = _fighterCombo.CurrentlyCombo.Sequence.Length - 1;
                }

                // The combo is set to the chosen step's command before a separate command is built
                // from that same step.
                combo.Set(combo.Sequence[index].Command);

                CommandOld comboCommand = new CommandOld(combo.Sequence[index].Command);

                command = comboCommand;
            }

            //2. проверяем спелл, нужно не забивать на доборы спеллов
            //если нужно выполнить какой-то конкретный спелл, добиваем его приказы
            if (_fighterSpell != null && _fighterSpell.IsActivated)
            {
                //заменяем команду на спелл
                command = _fighterSpell.GetCommand();
            }
            //3. проверяем дефенс, нужно не забивать на доборы приказов
            else if (_fighterDefence != null && _fighterDefence.IsActivated)
            {
                // Reached only when the spell is absent or inactive; whichever of these branches
                // runs discards the combo command.
                command = _fighterDefence.GetCommand();
            }
            //4. проверяем ярость, нужно не забивать на доборы приказов
            else if (_fighterRage != null && _fighterRage.IsActivated)
            {
                command = _fighterRage.GetCommand();
            }

            return command;
        }

        public override CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType)
        {
            // Every phase other than Attack, not only a defence phase, reports the Defence source.
            return phaseType == PhaseType.Attack ? CommandSourceType.Touch : CommandSourceType.Defence;
        }
    }
}

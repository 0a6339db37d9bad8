/*
 * Produces combo commands one step at a time from a combo picked at random among those given to
 * the constructor. _comboIndex holds the last step issued, or -1 before the first. Once the last
 * step has gone out, the next request picks a new combo. Being hit or going still drops the
 * current combo and deactivates the component. While the fighter is busy, only one step is
 * buffered until it is freed.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight.Actions;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.NewControl
{
    public class FighterSimpleImpact : AbstractFighterActiveComponent
    {
        public bool IsFreezed { get; private set; }

        public Combo Combo { get; private set; }
        private readonly Combo[] _combos;
        private int _comboIndex;

        public FighterSimpleImpact(IFighter childHandler, params Combo[] combo) : base(childHandler)
        {
            _combos = combo;
            SetCombo();
            OnAction += OnActionHandler;
            OnFreed += OnFreedHandler;
        }

        /// <summary>
        /// Restarts the current combo at its first step without picking a new one.
        /// </summary>
        public void Reset() {
            _comboIndex = -1;
        }

        private void SetCombo()
        {
            _comboIndex = -1;
            var rnd = new System.Random();
            Combo = _combos[rnd.Next(0, _combos.Length)];
        }

        /// <summary>
        /// Example with a three-step combo: indices 0, 1 and 2 are issued in turn. On the next call
        /// the index equals 2, so a new combo is picked, the index returns to -1, and step 0 of the
        /// new combo is issued. Each command carries the combo id and step index as attributes.
        /// </summary>
        private CommandOld GetComboCommand()
        {
            var command = new CommandOld(CommandType.Empty);
            if (Combo == null || _comboIndex == Combo.Sequence.Length - 1)
            {
                SetCombo();
            }
            if (_comboIndex + 1 < Combo.Sequence.Length)
            {
                _comboIndex++;
                command = new CommandOld(CommandType.Combo);
                command.Attributes = new Dictionary<string, object>() { { AttributesType.ComboId.ToString(), Combo.Id }, { AttributesType.ComboSequenceIndex.ToString(), _comboIndex } };
            }
            return command;
        }

        /// <summary>
        /// True once a step has been issued during a busy period. Further requests then return
        /// Empty until OnFreed clears it.
        /// </summary>
        private bool _isSetCombo;
        private void OnFreedHandler(IFighter fighter) {
            if (_isSetCombo) {
                _isSetCombo = false;
            }
        }

        private void OnActionHandler(IFighter fighter)
        {
            if (ImpactsConfig.I.IsHit(Action) || Action == ActionType.Still)
            {
                SetCombo();
                Deactive();
            }
        }

        #region Freez
        private void Freez()
        {
            IsFreezed = true;
            TimerManager.Run("FighterSimpleImpact" + Data.CharacterType + ID + "_Freezing" , ActionDurationConfig.I.GetDuration(ActionType.Freez, Data.CharacterType), () =>
            {
                IsFreezed = false;
                _isSetCombo = false;
                SetCombo();
            }, null);
        }
        #endregion

        public override void Active() {
            if (!ImpactsConfig.I.IsHit(Action))
            {
                base.Active();
            }
        }

        #region Active
        internal override CommandOld GetCommand()
        {
            CommandOld command = new CommandOld(CommandType.Empty);
            if (IsActivated)
            {
                Deactive();
                if (IsBusy)
                {
                    if (!_isSetCombo)
                    {
                        command = GetComboCommand();
                        // The flag is not set after a combo's last step, so the next request, even
                        // while busy, starts a new combo.
                        if (_comboIndex < Combo.Sequence.Length - 1) {
                            _isSetCombo = true;
                        }
                    }
                }
                else {
                    command = GetComboCommand();
                }
                return command;
            }
            return command;
        }

        public override void CreateCommand()
        {
            base.Command = GetCommand();
        }

        /// <summary>
        /// Left empty, so this component never starts a timed unlock.
        /// </summary>
        protected override void StartTimeoutToUnlock()
        {

        }
        #endregion
    }
}

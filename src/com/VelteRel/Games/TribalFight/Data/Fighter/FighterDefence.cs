using System;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// Defence component. Use raises the guard and Unuse drops it; dropping it starts a cooldown
    /// of TimeLocked seconds, during which the guard cannot be raised again.
    /// </summary>
    public class FighterDefence : AbstractFighterActiveComponent
    {
        public bool IsUse { get; private set; }

        /// <summary>
        /// Whether the last command sent was DefenceStart, so each raise and drop is sent once.
        /// </summary>
        private bool _isStarted;

        private Action _onCoolDown;
        public event Action OnCoolDown
        {
            add { _onCoolDown += value; }
            remove { _onCoolDown -= value; }
        }

        public FighterDefence(float timeLocked, IFighter childHandler) : base(timeLocked, childHandler)
        {
            Deactive();
        }

        public void Use()
        {
            if (!IsLocked)
            {
                IsUse = true;
            }
        }

        public void Unuse()
        {
            if (IsUse)
            {
                IsUse = false;
                Lock();
            }
        }

        public override void Active()
        {
            if (Action != ActionType.OutOfBalance)
            {
                base.Active();
            }
        }

        /// <summary>
        /// DefenceStart or DefenceEnd when the guard changed since the last command; otherwise an
        /// empty command.
        /// </summary>
        internal override CommandOld GetCommand()
        {
            if (IsActivated && IsUse != _isStarted)
            {
                Deactive();
                _isStarted = IsUse;
                return new CommandOld(IsUse ? CommandType.DefenceStart : CommandType.DefenceEnd);
            }
            return new EmptyCommandOld();
        }

        public override void CreateCommand()
        {
            Command = GetCommand();
        }

        protected override void StartTimeoutToUnlock()
        {
            if (_onCoolDown != null)
            {
                _onCoolDown();
            }
            TimerManager.Run("FighterDefence" + Data.CharacterType + ID + "_Locked", TimeLocked, Unlock, null);
        }
    }
}

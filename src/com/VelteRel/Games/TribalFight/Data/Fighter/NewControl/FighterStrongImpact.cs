/*
 * Wraps a fighter with a one-shot strong-impact action. Active arms it unless the fighter is out
 * of balance or the component is locked. The next command build then consumes the activation,
 * locks the component and yields a strong-impact command, or otherwise an empty command. Its
 * unlock timeout runs a named timer that calls Unlock after TimeLocked.
 */
namespace com.VelteRel.Games.TribalFight.Data.Fighter.NewControl
{
    using System;
    using com.VelteRel.Games.TribalFight.Commands;
    using com.VelteRel.Utils;

    public class FighterStrongImpact : AbstractFighterActiveComponent
    {
        public const float TIME_OUT = 10f;

        public FighterStrongImpact(IFighter childHandler)
            : base(childHandler)
        {
        }

        public FighterStrongImpact(float timeLocked, IFighter childHandler)
            : base(timeLocked, childHandler)
        {
        }

        public override void Active()
        {
            if (Action == ActionType.OutOfBalance)
                return;

            if (IsLocked == false)
                base.Active();
        }

        internal override CommandOld GetCommand()
        {
            if (IsActivated)
            {
                // Deactivating and locking before returning yields the command once per
                // activation, until the timer unlocks the component.
                Deactive();
                Lock();
                return new CommandOld(CommandType.StrongIpmact);
            }

            return new EmptyCommandOld();
        }

        public override void CreateCommand()
        {
            Command = GetCommand();
        }

        protected override void StartTimeoutToUnlock()
        {
            // The timer key joins the character type and ID, so fighters that differ in either get
            // separate lock timers.
            TimerManager.Run("FighterStrongImpact" + Data.CharacterType + ID + "_Locked", TimeLocked, Unlock, null);
        }
    }
}

/*
 * A spell ability gated by a battery: the spell stays locked until Battery reaches 1, and casting
 * empties it again.
 */
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Courses;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.NewControl
{
    public class FighterSpellImpact : AbstractFighterActiveComponent
    {
        private float _battery;
        public float Battery {
            get {
                return _battery;
            }
            internal set {
                if (_battery != value) {
                    // Clamps to the range 0..1. For example, 1.3 becomes 1 and unlocks, and -0.2
                    // becomes 0 and locks. Setting the current value does nothing.
                    _battery = value > 1.0f ? 1.0f : value < 0 ? 0 : value;
                    if (_battery < 1.0f) {
                        Lock();
                    }
                    else {
                        Unlock();
                    }
                }
            }
        }

        private CourseScreenplayStepType _commandType = CourseScreenplayStepType.Spell;

        public FighterSpellImpact(IFighter childHandler) : base(childHandler) {
            // Battery starts at 0, and setting 0 would be skipped by the change check, so the lock
            // is applied directly.
            Lock();
        }

        public override void Active() {
            // No activation while out of balance, even with a full battery.
            if (Action == ActionType.OutOfBalance) {
                return;
            }
            if (!IsLocked) {
                base.Active();
            }
        }

        internal override CommandOld GetCommand() {
            if (IsActivated) {
                Deactive();
                // Draining the battery locks the spell again until it is refilled.
                Battery = 0;
                // Spell2 is chosen when the data allows casting it, otherwise Spell.
                return new CommandOld(AvailableSpellChecker.I.IsCanCast(Data, CourseScreenplayStepType.Spell2)?CommandType.Spell2:CommandType.Spell);
            }
            return new EmptyCommandOld();
        }
        
        public override void CreateCommand()
        {
            base.Command = GetCommand();
        }

        protected override void StartTimeoutToUnlock() {
        }

        public void SetCommandType(CourseScreenplayStepType type) {
            _commandType = type;
        }
    }
}

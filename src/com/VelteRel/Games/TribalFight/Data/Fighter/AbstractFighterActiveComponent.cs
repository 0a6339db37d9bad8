/*
 * Base class for fighter wrapper components that can be activated, locked and asked to publish a
 * command. Lock sets its flag and leaves unlocking to the subclass's StartTimeoutToUnlock.
 * FireEvent passes the protected Command to the OnCommand subscribers.
 */
using System;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    public abstract class AbstractFighterActiveComponent : FighterWrapper
    {
        public bool IsLocked { get; private set; }
        public bool IsActivated { get; private set; }

        private Action<CommandOld> _onCommand;
        public event Action<CommandOld> OnCommand
        {
            add { _onCommand += value; }
            remove { _onCommand -= value; }
        }

        internal abstract CommandOld GetCommand();
        public abstract void CreateCommand();
        protected CommandOld Command;

        public readonly float TimeLocked;

        /// <summary>
        /// This constructor leaves TimeLocked at 0.
        /// </summary>
        public AbstractFighterActiveComponent(IFighter childHandler) : base(childHandler)
        {
            IsLocked = false;
        }

        public AbstractFighterActiveComponent(float timeLocked, IFighter childHandler) : base(childHandler)
        {
            IsLocked = false;
            TimeLocked = timeLocked;
        }

        /// <summary>
        /// Calling it again while active has no further effect; being virtual, it lets subclasses
        /// add their own activation steps.
        /// </summary>
        public virtual void Active()
        {
            if (!IsActivated)
            {
                IsActivated = true;
            }
        }

        /// <summary>
        /// The flag is set first and the subclass timeout is started afterwards; Unlock does
        /// nothing but clear the flag.
        /// </summary>
        public void Lock()
        {
            IsLocked = true;
            StartTimeoutToUnlock();
        }

        public void Unlock()
        {
            IsLocked = false;
        }

        internal void Deactive()
        {
            if (IsActivated)
            {
                IsActivated = false;
            }
        }

        /// <summary>
        /// Does nothing until a subclass has assigned Command and at least one handler is
        /// subscribed.
        /// </summary>
        public void FireEvent()
        {
            if ((_onCommand != null) && (Command != null))
            {
                _onCommand(Command);
            }
        }

        protected abstract void StartTimeoutToUnlock();
    }
}

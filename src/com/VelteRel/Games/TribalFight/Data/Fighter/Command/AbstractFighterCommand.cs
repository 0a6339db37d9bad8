/*
 * Wraps a fighter and turns commands into calls against the wrapped fighter's ID, through the
 * SendCommand given at construction. Commands come from an attached command source or from an
 * optional buffer that takes precedence over it. A source must be attached with SetCommandSource
 * before Execute or ExecuteImmediately do anything. Running any real command other than
 * NoneCommand locks the source and clears its buffer, so later input waits until Unlock is called.
 */
using System;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Command
{
    public abstract class AbstractFighterCommand : FighterWrapper
    {
        /// <summary>
        /// Set only by Lock and Unlock; Execute and ExecuteImmediately lock the source directly
        /// without changing this flag.
        /// </summary>
        public bool IsLocked { get; private set; }

        protected ICommandSource CommandSource;
        private BufferCommandOld _buffer;
        protected SendCommand SendCommand;

        protected AbstractFighterCommand(SendCommand sendCommand, BufferCommandOld buffer, IFighter childHandler) : base(childHandler)
        {
            _buffer = buffer;
            SendCommand = sendCommand;
            IsLocked = false;
        }

        public abstract CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType);

        public virtual void SetCommandSource(ICommandSource commandSource)
        {
            // Null and the already-attached source are both ignored, so a source can't be detached
            // through this method.
            if (commandSource != null && commandSource != CommandSource)
            {
                CommandSource = commandSource;
            }   
        }

        public virtual void Execute()
        {
            if (CommandSource == null) return;

            var command = GetCommand();
            if (command == null || command.Type == CommandType.Empty) return;
            
            // A NoneCommand runs without locking, leaving the source unlocked and its buffer
            // intact.
            if (command.GetType() != typeof(NoneCommand))
            {
                CommandSource.Lock();
                CommandSource.ClearBuffer();
            }

            command.Execute(ID, SendCommand);
        }

        public virtual void Execute(CommandOld command)
        {
            if (command == null || command.Type == CommandType.Empty) return;

            command.Execute(ID, SendCommand);
        }


        public virtual void ExecuteImmediately()
        {
            if (CommandSource == null) return;

            CommandOld command = GetCommandImmediately();
            // Unlike Execute, this skips the IsBusy check and tests for the EmptyCommandOld type
            // rather than for CommandType.Empty.
            if (command == null || command.GetType() == typeof(EmptyCommandOld)) return;

            if (command.GetType() != typeof(NoneCommand))
            {
                CommandSource.Lock();
                CommandSource.ClearBuffer();
            }

            command.Execute(ID, SendCommand);
        }

        protected virtual CommandOld GetCommandImmediately()
        {
            if (_buffer != null) 
                return _buffer.Get() ?? CommandSource.Command;
            
            return CommandSource.Command;
        }

        protected virtual CommandOld GetCommand()
        {
            // A busy fighter gets an empty command, which Execute then drops.
            if (IsBusy) return new EmptyCommandOld();
            
            // A buffered command wins; the source's current command is used only when the buffer
            // yields null.
            if (_buffer != null) 
                return _buffer.Get() ?? CommandSource.Command;
            
            return CommandSource.Command;
        }

        public void Unlock()
        {
            if (IsLocked) IsLocked = false;
            
            if (CommandSource != null)
            {
                CommandSource.Unlock();
                // Only the source's buffer is cleared here; the wrapper's own buffer keeps its
                // contents until ClearBuffer is called.
                CommandSource.ClearBuffer();
            }
        }

        public void Lock()
        {
            if (!IsLocked) IsLocked = true;
            
            
            // Lock sets the flag, locks the source and clears its buffer.
            if (CommandSource != null)
            {
                CommandSource.Lock();
                CommandSource.ClearBuffer();
            }
        }

        public void ClearBuffer()
        {
            if (_buffer != null) _buffer.Clear();
            if (CommandSource != null) CommandSource.ClearBuffer();
        }
    }
}

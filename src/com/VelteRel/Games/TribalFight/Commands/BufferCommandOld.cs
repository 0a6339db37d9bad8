/*
 * Holds commands in first-in, first-out order: Set appends to the end, Get takes the oldest out,
 * Clear drops everything and Count tells how many are waiting.
 */
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data;

namespace com.VelteRel.Games.TribalFight.Commands
{
    public class BufferCommandOld
    {
        protected Queue _queue;

        public BufferCommandOld() 
        {
            _queue = new Queue();
        }

        public virtual void Set(CommandOld command)
        {
            _queue.Enqueue(command);
        }

        public virtual void Clear()
        {
            _queue.Clear();
        }

        public virtual CommandOld Get()
        {
            // An empty queue returns null instead of letting Dequeue throw; a null passed to Set
            // also comes back as null, so the two cases look the same to callers.
            if (_queue.Count != 0)
            {
                var command = _queue.Dequeue() as CommandOld;

                return command;
            }

            return null;
        }

        public int Count
        {
            get
            {
                return _queue.Count;
            }
        }
    }
}

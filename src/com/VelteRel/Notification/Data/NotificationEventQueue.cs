/*
 * Stores received notification events in arrival order and lets callers look them up, test for
 * them and remove them by type or by instance. Num is a separate counter raised by each Add call
 * and reset only by Clear, so it can differ from Count after removals.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Data
{
    public class NotificationEventQueue : IData
    {
        public int Num { get; private set; }

        private List<NotificationEvent> _events;

        /// <summary>
        /// maxPending only sets the list's initial capacity; the list still grows past it.
        /// </summary>
        public NotificationEventQueue(int maxPending)
        {
            Num = 0;
            _events = new List<NotificationEvent>(maxPending);
        }

        public void Add(NotificationEvent @event)
        {
            if (@event != null) _events.Add(@event);
            Num++;
        }

        public NotificationEvent Get(NotificationType type)
        {
            // Returns the earliest-added event of that type, or null.
            return _events.Find(c => c.Type == type);
        }

        public List<NotificationEvent> GetAll(NotificationType type)
        {
            return _events.FindAll(c => c.Type == type);
        }

        public bool Remove(NotificationEvent @event)
        {
            return _events.Contains(@event) && _events.Remove(@event);
        }

        public void RemoveAll()
        {
            // Replaces the list but leaves Num untouched; Clear resets both.
            _events = new List<NotificationEvent>();
        }

        public void RemoveAll(params NotificationEvent[] @event)
        {
            if (@event != null)
            {
                // Events not in the queue are skipped, and only the first occurrence of each given
                // instance is removed.
                for (int i = 0; i < @event.Length; i++)
                {
                    if (_events.Contains(@event[i]))
                    {
                        _events.Remove(@event[i]);
                    }
                }
            }
        }

        /// <summary>
        /// True as soon as any listed type is present; false for a null or empty array.
        /// </summary>
        public bool HasLeastOneType(params NotificationType[] types)
        {
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++)
                {
                    if(_events.Find(c => c.Type == types[i]) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool HasType(NotificationType type)
        {
            return _events.Find(c => c.Type == type) != null;
        }

        /// <summary>
        /// Clear this instance of events (Types)
        /// </summary>
        public void Clear()
        {
            _events = new List<NotificationEvent>();
            Num = 0;
        }

        public int Count
        {
            get
            {
                return _events.Count;
            }
        }

        public NotificationEvent this[int index]
        {
            get
            {
                // Out-of-range indexes return null rather than throwing.
                if(index >= 0 && index < _events.Count)
                {
                    return _events[index];
                }
                return null;
            }
        }

    }
}

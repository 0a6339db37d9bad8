/*
 * Holds inbox messages in a list in the order they were added. Add keeps ids unique by checking
 * Has first, lookups scan the list by id or by type, and Remove drops messages by equality.
 * _onChanged fires only when Add or Remove actually changed the list.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.InBox.Data
{
    /// <summary>
    /// The inbox: messages with unique ids, in the order they came. Every change fires OnChanged.
    /// </summary>
    public class Messages : IData
    {
        private List<IInBoxMessage> _messages = new List<IInBoxMessage>();

        private Action _onChanged;
        public event Action OnChanged
        {
            add { _onChanged += value; }
            remove { _onChanged -= value; }
        }

        /// <summary>
        /// A message whose id is already present is skipped.
        /// </summary>
        public void Add(IInBoxMessage message)
        {
            // A null message is skipped. Has scans the whole list, so adding n messages costs on
            // the order of n² id comparisons.
            if (message != null && !Has(message.Id))
            {
                _messages.Add(message);
                Changed();
            }
        }

        public IInBoxMessage Get(string id)
        {
            // Returns the first message with that id, or null when none matches.
            return _messages.Find(c => c.Id == id);
        }

        public IInBoxMessage[] Get(InBoxMessageType type)
        {
            // Builds a new array on each call, empty when no message has that type; changing the
            // array leaves the inbox unchanged.
            return _messages.FindAll(c => c.Type == type).ToArray();
        }

        public bool Has(string id)
        {
            return Get(id) != null;
        }

        public bool Has(InBoxMessageType type)
        {
            return _messages.Exists(c => c.Type == type);
        }

        public void Remove(params IInBoxMessage[] messages)
        {
            // Given messages are matched with Equals, not by id. OnChanged fires only when
            // RemoveAll dropped at least one message, and a null array does nothing.
            if (messages != null && _messages.RemoveAll(c => Array.IndexOf(messages, c) >= 0) > 0)
            {
                Changed();
            }
        }

        private void Changed()
        {
            if (_onChanged != null)
            {
                _onChanged();
            }
        }
    }
}

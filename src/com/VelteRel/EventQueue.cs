/*
 * Buffers events in a fixed ring array, added at _tail and taken at _head.
 */
namespace com.VelteRel
{
    public class EventQueue
    {
        private readonly int _maxPending;
        private int _tail;
        private int _head;
        private IEvent[] _pending;

        public int Count
        {
            get { return _tail; }
        }

        public EventQueue(int maxPending)
        {
            _maxPending = maxPending;
            _pending = new IEvent[_maxPending];
        }

        public bool Add(IEvent gameEvent)
        {
            // One slot always stays empty to tell full from empty. With maxPending 4, after three
            // adds _tail is 3 and (3 + 1) % 4 equals _head 0, so a fourth add returns false.
            if (gameEvent == null || (_tail + 1)%_maxPending == _head)
                return false;
            _pending[_tail] = gameEvent;
            _tail = (_tail + 1)%_maxPending;
            return true;
        }

        public IEvent GetNextEvent()
        {
            if (_head == _tail)
                return null;
            var gameEvent = _pending[_head];
            _pending[_head] = null;
            _head = (_head + 1)%_maxPending;
            return gameEvent;
        }

        public bool Has()
        {
            // Consumed slots are reset to null and null events are refused, so a non-null head
            // slot means an event is waiting.
            return _pending[_head] != null;
        }
    }
}

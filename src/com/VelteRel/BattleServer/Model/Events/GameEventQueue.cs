/*
 * Fixed-size ring buffer of pending game events. _tail is the next slot to write and _head the
 * next slot to read, and both wrap modulo maxPending.
 */
namespace com.VelteRel.BattleServer.Model.Events
{
    public class GameEventQueue
    {
        private readonly int _maxPending;
        private int _tail, _head;
        private IGameEvent[] _pending;

        public GameEventQueue(int maxPending)
        {
            _maxPending = maxPending;
            _pending = new IGameEvent[_maxPending];
        }
        
        public void Add(IGameEvent gameEvent)
        {
            // One slot always stays empty to tell full from empty, so at most maxPending - 1
            // events are held. With 4 slots the fourth Add is dropped, and with 1 slot every Add
            // is.
            if (gameEvent == null || (_tail + 1) % _maxPending == _head)
                return;

            _pending[_tail] = gameEvent;
            _tail = (_tail + 1) % _maxPending;
        }

        public IGameEvent GetNextEvent()
        {
            if (_head == _tail)
                return null;
            
            IGameEvent res = _pending[_head];
            _head = (_head + 1) % _maxPending;

            return res;
        }

        public bool Has()
        {
            return _head != _tail;
        }
    }
}

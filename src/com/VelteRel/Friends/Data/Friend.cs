/*
 * A friend entry with a fixed id and nickname and two statuses that only code in the same assembly
 * can set. A change to State raises OnChangedState with the previous state, which FriendList uses
 * to keep its count of waiting friends.
 */
using System;
using JetBrains.Annotations;

namespace com.VelteRel.Friends.Data
{
    public class Friend : IData
    {
        public readonly string Id;
        public readonly string Nickname;

        private Action<Friend, FriendState> _onChangedState;

        public event Action<Friend, FriendState> OnChangedState
        {
            add{_onChangedState += value;}
            remove{_onChangedState -= value;}
        }

        private FriendState _state;

        public FriendState State
        {
            get { return _state; }
            internal set
            {
                if (_state != value)
                {
                    FriendState oldState = _state;
                    _state = value;

                    if (_onChangedState != null)
                        _onChangedState(this, oldState);
                }
            }
        }
        
        private FriendAvailabilityStatus _availabilityStatus;
        
        public FriendAvailabilityStatus AvailabilityStatus
        {
            get { return _availabilityStatus; }
            // Availability changes raise no event, so listeners are not told about them.
            internal set
            {
                if (_availabilityStatus != value)
                {
                    _availabilityStatus = value;
                }
            }
        }

        public Friend(string id, string nickname)
        {
            Id = id;
            Nickname = nickname;
            // A new friend starts Online, while State keeps its enum default until it is set.
            _availabilityStatus = FriendAvailabilityStatus.Online;
        }
    }
}

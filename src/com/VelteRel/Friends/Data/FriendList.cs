/*
 * Holds friends keyed by id and keeps CountRequest equal to the number of friends in the waiting
 * state. It subscribes to each added friend's state changes, adjusts the count on each change and
 * re-raises the change as OnChangedFriendState. Remove and RemoveAll unsubscribe again. Lookups
 * scan the list linearly, and the internal Count and indexer let readers in the same assembly walk
 * the list by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.VelteRel.Friends.Data
{
    public class FriendList : IData
    {
        private List<Friend> _friends;
        
        public FriendList()
        {
            _friends = new List<Friend>();
        }
        
        private Action<Friend> _onAddedFriend;
        public event Action<Friend> OnAddedFriend
        {
            add{_onAddedFriend += value;}
            remove{_onAddedFriend -= value;}
        }

        private Action<Friend> _onChangedFriendState;
        public event Action<Friend> OnChangedFriendState
        {
            add{_onChangedFriendState += value;}
            remove{_onChangedFriendState -= value;}
        }

        public int CountRequest { get; private set; }
        
        internal int Count
        {
            get { return _friends.Count; }
        }

        internal Friend this[int index]
        {
            get { return _friends[index]; }
        }

        public void Add(Friend friend)
        {
            // Null friends and duplicate ids are ignored without any event, so the first friend
            // added with a given id stays.
            if (friend != null && !Has(friend.Id))
            {
                _friends.Add(friend);
                friend.OnChangedState += OnChangedStateHandler;

                if (friend.State == FriendState.waiting)
                    CountRequest++;

                if (_onAddedFriend != null)
                    _onAddedFriend(friend);
            }
        }

        /// <summary>
        /// state is the previous state, not the new one: waiting to approved decrements the count
        /// and approved to waiting increments it. Friend raises this only on a real change, so
        /// there is no waiting-to-waiting case.
        /// </summary>
        private void OnChangedStateHandler(Friend friend, FriendState state)
        {
            if (friend.State == FriendState.waiting)
                CountRequest++;
            else if (state == FriendState.waiting)
                CountRequest--;

            if (_onChangedFriendState != null)
                _onChangedFriendState(friend);
        }
        
        /// <summary>
        /// Returns the removed friend, or null for an unknown id; no event is raised on removal.
        /// </summary>
        public Friend Remove(string id)
        {
            if (Has(id))
            {
                Friend friend = GetFriend(id);
                _friends.Remove(friend);
                friend.OnChangedState -= OnChangedStateHandler;

                if (friend.State == FriendState.waiting)
                    CountRequest--;
                
                return friend;
            }
            return null;
        }

        public bool Has(string id)
        {
            return _friends.Find(c => c.Id == id) != null;
        }

        public bool HasByNickname(string nickname)
        {
            return _friends.Find(c => c.Nickname == nickname) != null;
        }
       
        public string GetIdByNickname(string nickname)
        {
            Friend friend = _friends.Find(c => c.Nickname == nickname);
            if (friend == null)
                return null;
            
            return friend.Id;
        }

        public Friend[] GetFriends(FriendState state)
        {
            return _friends.FindAll(c => c.State == state).ToArray();
        }

        public Friend GetFriend(string id)
        {
            return _friends.Find(c => c.Id == id);
        }

        /// <summary>
        /// Every friend is unhooked before the list is replaced, so discarded friends no longer
        /// affect the count; no event is raised.
        /// </summary>
        public void RemoveAll()
        {
            foreach (Friend friend in _friends)
                friend.OnChangedState -= OnChangedStateHandler;
            
            CountRequest = 0;
            _friends = new List<Friend>(); 
        }
        
        public void ChangeAvailabilityStatus(string friendId, FriendAvailabilityStatus availabilityStatus)
        {
           Friend friend = GetFriend(friendId);
           // Unknown ids are ignored.
           if (friend != null)
               friend.AvailabilityStatus = availabilityStatus;
        }
    }
}

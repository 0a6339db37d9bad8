/*
 * Exposes the friends feature as a facade over a FriendsDAO. Each public request method passes the
 * call to the DAO. Where the DAO reports a result, the method raises the matching event with that
 * result cast to Friend. The DAO's friend list is exposed as Data, and its add and state-change
 * events are raised again from here. The DAO keeps only one query pending at a time, so a request
 * made while another is in flight is dropped and no event fires.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web;
using com.VelteRel.Web;
using System;

namespace com.VelteRel.Friends
{
    public class Friends : ModelBase
    {
        #region Events ======================================================

        /// <summary>
        /// Each event keeps its handlers in a private delegate field through explicit add and
        /// remove. It is raised with ?.Invoke, so raising it with no subscribers does nothing.
        /// </summary>
        public event Action OnGotFriendshipList
        {
            add { _onGotFriendshipList += value; }
            remove { _onGotFriendshipList -= value; }
        }
        private Action _onGotFriendshipList = null;

        public event Action<Friend> OnFoundFriend
        {
            add { _onFoundFriend += value; }
            remove { _onFoundFriend -= value; }
        }
        private Action<Friend> _onFoundFriend = null;

        public event Action<Friend> OnCreatedFriendship
        {
            add { _onCreatedFriendship += value; }
            remove { _onCreatedFriendship -= value; }
        }
        private Action<Friend> _onCreatedFriendship = null;

        public event Action<Friend> OnCanceledFriendship
        {
            add { _onCanceledFriendship += value; }
            remove { _onCanceledFriendship -= value; }
        }
        private Action<Friend> _onCanceledFriendship = null;

        public event Action<Friend> OnAddedFriend
        {
            add { _onAddedFriend += value; }
            remove { _onAddedFriend -= value; }
        }
        private Action<Friend> _onAddedFriend = null;

        public event Action<Friend> OnChangedFriendState
        {
            add { _onChangedFriendState += value; }
            remove { _onChangedFriendState -= value; }
        }
        private Action<Friend> _onChangedFriendState = null;

        #endregion

        /// <summary>
        /// The list comes from the DAO created in this constructor, so these forwarding
        /// subscriptions are made once per instance and are never removed.
        /// </summary>
        public Friends(IWebController webController) : base(new FriendsDAO(webController))
        {
            Data.OnAddedFriend += (Friend friend) => _onAddedFriend?.Invoke(friend);
            Data.OnChangedFriendState += (Friend friend) => _onChangedFriendState?.Invoke(friend);
        }

        /// <summary>
        /// Narrows the base class's DAO to the FriendsDAO passed to the base constructor, so the
        /// cast holds for every instance built here.
        /// </summary>
        protected FriendsDAO Dao { get => (FriendsDAO)base.Dao; }
        public FriendList Data { get => Dao.Data; }

        #region Requests ====================================================

        public void CreateFriendship(string friendId)
        {
            Dao.SendCreateFriendshipQuery(friendId, (data) =>
            {
                // If the reported data isn't a Friend, the as cast passes null to subscribers
                // rather than throwing.
                _onCreatedFriendship?.Invoke(data as Friend);
            });
        }

        public void SearchForFriends(string username)
        {
            Dao.SendSearchForFriendsQuery(username, (data) =>
            {
                _onFoundFriend?.Invoke(data as Friend);
            });
        }

        /// <summary>
        /// Remove, approve and reject report no completion of their own. Any outcome can only be
        /// seen through Data and the events forwarded from it.
        /// </summary>
        public void RemoveFriendship(string friendId)
        {
            Dao.SendRemoveFriendshipQuery(friendId);
        }

        public void GetFriendshipList()
        {
            // The list event has no argument, so subscribers read the friends from Data.
            Dao.SendGetFriendshipListQuery(() => _onGotFriendshipList?.Invoke());
        }

        public void ApproveFriendship(string friendId)
        {
            Dao.SendApproveFriendshipQuery(friendId);
        }

        public void RejectFriendship(string friendId)
        {
            Dao.SendRejectFriendshipQuery(friendId);
        }

        public void CancelFriendship(string friendId)
        {
            Dao.SendCancelFriendshipQuery(friendId, (data) =>
            {
                _onCanceledFriendship?.Invoke(data as Friend);
            });
        }

        #endregion
    } // !class

} // !namespace

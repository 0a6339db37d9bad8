/*
 * Sends friendship queries to the web service and feeds each successful result through the reader
 * chain into a shared friend list. Each Send method fills in DAOBase.IDENTITY and, where it takes
 * one, the target id or username. It stores the request in a single pending slot and registers a
 * completion handler. While that slot is occupied, every further Send call returns without doing
 * anything. Each handler checks that the response exists, is Ok and has the expected type, passes
 * its result to the base Read, then frees the slot and invokes the stored callback if one was
 * given. A failed or mismatched response frees the slot without any callback.
 */
using com.VelteRel.Friends.DataSourceReaders;
using com.VelteRel.Friends.Web;
using com.VelteRel.Web;
using System;

namespace com.VelteRel.Friends
{
    public class FriendsDAO : DAOBase
    {
        /// <summary>
        /// The one in-flight request, shared by all query kinds, where null means idle. Handlers
        /// read the response from it, so it must stay set until the handler has inspected it.
        /// </summary>
        private FriendRequest _request = null;
        /// <summary>
        /// Completion callback for the list and remove queries. Sharing it is workable only because
        /// the single-slot rule stops two queries from overlapping.
        /// </summary>
        private Action _callback = null;
        /// <summary>
        /// Result callback for create, search and cancel. It receives whatever data the reader
        /// chain hands back and is overwritten by each of those sends.
        /// </summary>
        private DataSourceReaderCallback _readerCallback = null;

        /// <summary>
        /// The readers are nested, each taking the next as its constructor argument, from
        /// CancelFriendshipDsr outermost to CreateFriendshipDsr innermost. The new FriendList is
        /// the object that Data casts back.
        /// </summary>
        public FriendsDAO(IWebController webController) : base(new Data.FriendList(), webController,
                                                               new CancelFriendshipDsr(new SearchForFriendsDsr(new RemoveFriendshipDsr(new GetFriendshipListDsr(
                                                                                                                                       new ApproveFriendshipDsr(new RejectFriendshipDsr(new CreateFriendshipDsr()))))))) { }
        public Data.FriendList Data { get => (Data.FriendList)base.Data; }

        public void SendCreateFriendshipQuery(string friendId, DataSourceReaderCallback callback)
        {
            // A call made while any query is pending is dropped: no request goes out, and the
            // stored callbacks keep their earlier values.
            if (_request == null)
            {
                _request = new Web.CreateFriendship.CreateFriendshipRequest()
                {
                    Parameters = new Web.CreateFriendship.CreateFriendshipRequestParams()
                    {
                        Friend = friendId,

                        Identity = DAOBase.IDENTITY
                    }
                };

                // Stored before sending, so the handler finds it even if completion is reported
                // during SendRequest.
                _readerCallback = callback;
                base.SendRequest(_request, OnCompletedCreateFriendshipHandler);
            }
        }
        private void OnCompletedCreateFriendshipHandler()
        {
            // Snapshot of the pending request, used below to tell whether the slot still holds
            // this same request after Read and the callback have run.
            var request = _request;
            // The type test guards the cast below. A response that is missing, not Ok or of
            // another type skips Read, and no callback fires.
            if (_request != null && _request.Response != null && _request.Response.Ok && _request.Response is Web.CreateFriendship.CreateFriendshipResponse)
            {
                base.Read(((Web.CreateFriendship.CreateFriendshipResponse)_request.Response).Result, (data) =>
                {
                    // Freed before the callback so that the callback can start a query of its own.
                    _request = null;
                    _readerCallback?.Invoke(data);
                });
            }
            // Frees the slot when the success path has not, meaning on failure or while Read has
            // not yet called back. If the callback already ran and sent a new query, the slot
            // holds that new request and is left alone.
            if (_request == request) _request = null;
        }

        public void SendGetFriendshipListQuery(Action callback)
        {
            if (_request == null)
            {
                _request = new Web.CreateFriendship.GetFriendshipListRequest()
                {
                    Parameters = new Web.CreateFriendship.GetFriendshipListRequestParams()
                    {
                        Identity = DAOBase.IDENTITY
                    }
                };

                _callback = callback;
                base.SendRequest(_request, OnCompletedGetFriendshipListHandler);
            }
        }
        private void OnCompletedGetFriendshipListHandler()
        {
            var request = _request;
            if (_request != null && _request.Response != null && _request.Response.Ok && _request.Response is Web.GetFriendshipList.GetFriendshipListResponse)
            {
                // Unlike create, the list result is read without a reader callback. The slot is
                // freed and the caller's Action invoked straight after Read returns.
                base.Read(((Web.GetFriendshipList.GetFriendshipListResponse)_request.Response).Result);
                _request = null;
                _callback?.Invoke();
            }
            // On success the slot is already cleared, so this releases it only on failure. A query
            // sent from the callback is kept.
            if (_request == request) _request = null;
        }

        public void SendApproveFriendshipQuery(string friendId)
        {
            if (_request == null)
            {
                _request = new Web.ApproveFriendship.ApproveFriendshipRequest()
                {
                    Parameters = new Web.ApproveFriendship.ApproveFriendshipRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        FriendId = friendId
                    }
                };
                // Approve sends without any callback, so its result only goes through Read.
                base.SendRequest(_request, OnCompletedApproveFriendshipHandler);
            }
        }
        private void OnCompletedApproveFriendshipHandler()
        {
            if (_request != null && _request.Response != null && _request.Response.Ok && _request.Response is Web.ApproveFriendship.ApproveFriendshipResponse)
            {
                base.Read(((Web.ApproveFriendship.ApproveFriendshipResponse)_request.Response).Result);
            }
            // Clears the slot whether or not the response was usable, so the next query can be
            // sent.
            _request = null;
        }

        public void SendRejectFriendshipQuery(string friendId)
        {
            if (_request == null)
            {
                _request = new Web.RejectFriendship.RejectFriendshipRequest()
                {
                    Parameters = new Web.RejectFriendship.RejectFriendshipRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        FriendId = friendId,
                    }
                };
                base.SendRequest(_request, OnCompletedRejectFriendshipHandler);
            }
        }
        private void OnCompletedRejectFriendshipHandler()
        {
            if (_request != null && _request.Response != null && _request.Response.Ok && _request.Response is Web.RejectFriendship.RejectFriendshipResponse)
            {
                base.Read(((Web.RejectFriendship.RejectFriendshipResponse)_request.Response).Result);
            }
            // Same release as approve: the slot is cleared on every completion.
            _request = null;
        }

        public void SendRemoveFriendshipQuery(string friendId, Action callback = null)
        {
            if (_request == null)
            {
                _request = new Web.RemoveFriendship.RemoveFriendshipRequest()
                {
                    Parameters = new Web.RemoveFriendship.RemoveFriendshipRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        FriendId = friendId
                    }
                };

                // The callback is optional. When it is omitted, the null stored here replaces any
                // earlier _callback, so a previous list callback will not fire for this query.
                _callback = callback;
                base.SendRequest(_request, OnCompletedRemoveFriendshipHandler);
            }
        }
        private void OnCompletedRemoveFriendshipHandler()
        {
            var request = _request;
            if (_request != null && _request.Response != null && _request.Response.Ok && _request.Response is Web.RemoveFriendship.RemoveFriendshipResponse)
            {
                base.Read(((Web.RemoveFriendship.RemoveFriendshipResponse)_request.Response).Result);
                _request = null;
                _callback?.Invoke();
            }
            if (_request == request) _request = null;
        }

        /// <summary>
        /// Searches by username rather than by id. A null callback is allowed and overwrites any
        /// earlier reader callback.
        /// </summary>
        public void SendSearchForFriendsQuery(string username, DataSourceReaderCallback callback = null)
        {
            if (_request == null)
            {
                _request = new Web.SearchForFriends.SearchForFriendsRequest()
                {
                    Parameters = new Web.SearchForFriends.SearchForFriendsRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        Username = username
                    }
                };

                _readerCallback = callback;
                base.SendRequest(_request, OnCompletedSearchForFriendsHandler);
            }
        }
        private void OnCompletedSearchForFriendsHandler()
        {
            var request = _request;
            if (_request != null && _request.Response != null && _request.Response.Ok && _request.Response is Web.SearchForFriends.SearchForFriendsResponse)
            {
                base.Read(((Web.SearchForFriends.SearchForFriendsResponse)_request.Response).Result, (data) =>
                {
                    _request = null;
                    _readerCallback?.Invoke(data);
                });
            }
            // Same release rule as the create handler: a request sent from inside the callback
            // survives, and anything else is cleared.
            if (_request == request) _request = null;
        }

        /// <summary>
        /// Cancel uses the reader-callback path like create and search, so the caller learns the
        /// outcome only from the data the chain hands back.
        /// </summary>
        public void SendCancelFriendshipQuery(string friendId, DataSourceReaderCallback callback = null)
        {
            if (_request == null)
            {
                _request = new Web.CancelFriendship.CancelFriendshipRequest()
                {
                    Parameters = new Web.CancelFriendship.CancelFriendshipRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,

                        FriendId = friendId
                    }
                };

                _readerCallback = callback;
                base.SendRequest(_request, OnCompletedCancelFriendshipHandler);
            }
        }
        private void OnCompletedCancelFriendshipHandler()
        {
            var request = _request;
            if (_request != null && _request.Response != null && _request.Response.Ok && _request.Response is Web.CancelFriendship.CancelFriendshipResponse)
            {
                base.Read(((Web.CancelFriendship.CancelFriendshipResponse)_request.Response).Result, (data) =>
                {
                    _request = null;
                    _readerCallback?.Invoke(data);
                });
            }
            if (_request == request) _request = null;
        }

    } // !class

} // !namespace

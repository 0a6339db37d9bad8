/*
 * Sends item buy, equip and unlock requests through the base DAO, one request at a time. Each Send
 * method stores its request and the caller's callback in shared fields. The matching completion
 * handler reads the response, passes a successful result to Read, clears the request and then
 * calls back with the ok flag and the error.
 */
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Items.DataSourceReaders;
using com.VelteRel.Games.TribalFight.Items.Web.Buy;
using com.VelteRel.Games.TribalFight.Items.Web.Equip;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.Items.Web.Unlock;


namespace com.VelteRel.Games.TribalFight.Items
{
    public class ItemsDAO : DAOBase
    {
        /// <summary>
        /// Non-null while a request is in flight, which makes it the busy flag; _callback belongs
        /// to that same request.
        /// </summary>
        private RequestBase _request;
        private System.Action<bool, WebError> _callback;

        internal bool IsBusy { get { return _request != null; } }

        /// <summary>
        /// The readers are nested, so the base receives a single reader built from the unlock,
        /// equip and buy readers.
        /// </summary>
        public ItemsDAO(ItemsCollection items, IWebController webController) : base(items, webController, new ItemsUnlockDsr(new ItemsEquipDsr(new ItemBuyDsr())))
        {
        }

        /// <summary>
        /// Hides the base Data with a cast to ItemsCollection, the type the constructor passes in.
        /// </summary>
        public new ItemsCollection Data { get { return (ItemsCollection)base.Data; } }

        public void SendBuyItemQuery(string currency, string itemId, System.Action<bool, WebError> callback)
        {
            // A call made while another request is pending is dropped, and its callback is never
            // called.
            if (_request == null)
            {
                _request = new BuyItemRequest
                {
                    Parameters = new BuyItemRequestParams
                    {
                        Identity = IDENTITY,
                        Currency = currency,
                        ItemId = itemId
                    }
                };

                _callback = callback;
                SendRequest(_request, OnBuyItemCompletedHandler);
            }
        }

        private void OnBuyItemCompletedHandler()
        {
            // The response is read before _request is cleared, because the handler can reach the
            // response only through that field.
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                var results = ((BuyItemResponse)_request.Response).Result;
                Read(results);
            }

            // Cleared before the callback runs, so the callback sees IsBusy as false and can send
            // the next request.
            _request = null;

            if (_callback != null)
            {
                _callback(ok, error);
            }
        }

        public void SendEquipQuery(string[] items, System.Action<bool, WebError> callback = null)
        {
            if (_request == null)
            {
                _request = new EquipRequest
                {
                    Parameters = new EquipRequestParams
                    {
                        Identity = IDENTITY,
                        Items = items
                    }
                };

                _callback = callback;
                SendRequest(_request, OnEquipCompletedHandler);
            }
        }

        private void OnEquipCompletedHandler()
        {
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                Read(((EquipResponse)_request.Response).Result);
            }

            _request = null;

            if (_callback != null)
            {
                _callback(ok, error);
            }
        }

        public void SendUnlockQuery(Item item, System.Action<bool, WebError> callback = null)
        {
            if (_request == null)
            {
                _request = new UnlockRequest
                {
                    Parameters = new UnlockRequestParams
                    {
                        Identity = IDENTITY,
                        Item = item.Id.ToString()
                    }
                };

                _callback = callback;
                SendRequest(_request, OnUnlockCompletedHandler);
            }
        }

        private void OnUnlockCompletedHandler()
        {
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                Read(((UnlockResponse)_request.Response).Result);
            }

            _request = null;

            if (_callback != null)
            {
                _callback(ok, error);
            }
        }
    }
}

/*
 * Sends shop purchases (experience, avatar, aura and character) to the server one at a time and
 * applies successful replies to CustomisationData before notifying the caller. Each Send method
 * builds a typed request with the shared identity and the character's type as a string. It stores
 * the caller's callback in the single shared field and hands SendRequest its own completion
 * handler. Each handler reads Ok and Error, passes the typed Result to Read on success, clears the
 * request and then calls the stored callback. Because one callback field serves every purchase
 * type, the guard on _request keeps a second purchase from overwriting the first one's callback.
 */
using System;

using com.VelteRel.Games.TribalFight.Customisation.DataSourceReaders;
using com.VelteRel.Games.TribalFight.Customisation.Data;

using com.VelteRel.Games.TribalFight.Data.Characters;

using com.VelteRel.Web;
using CustomisationAll = com.VelteRel.Games.TribalFight.Customisation;
using Money = com.VelteRel.Games.TribalFight.Money;
using ScrollManager = com.VelteRel.Games.TribalFight.Scroll.ScrollManager;

namespace com.VelteRel.Games.TribalFight.Customisation
{
    /// <summary>
    /// Holds at most one request at a time, shared by all purchase types, with a single pending
    /// callback.
    /// </summary>
    public class CustomisationDAO : DAOBase
    {
        internal bool IsBusy
        {
            get { return _request != null; }
        }

        /// <summary>
        /// Reader chain: the outer wrapper is tried first, and each reader handles only its own
        /// result type.
        /// </summary>
        public CustomisationDAO(IWebController webController) : base(new CustomisationData(), webController, 
                                                                       new BuyCharacterDsr(new AuraBuyDsr(new AvatarBuyDsr(new ExperienceBuyDsr())))) {}

        public new CustomisationData Data
        {
            // The cast holds because the constructor always gives the base a CustomisationData.
            get { return (CustomisationData) base.Data; }
        }

        /// <summary>
        /// Non-null exactly while a request is in flight. A send made during that time is silently
        /// dropped and its callback is never called.
        /// </summary>
        private RequestBase                             _request;
        /// <summary>
        /// Assigned only inside an accepted send, right after _request, so it always belongs to the
        /// request in flight.
        /// </summary>
        private Action<bool, WebError>                  _callback;
        /// <summary>
        /// experience is the amount to buy, and Customisation.BuyLevel computes it as the gap to
        /// the next level plus one. character is dereferenced only when the send is accepted, so a
        /// null character fails only then.
        /// </summary>
        public void SendBuyLevelQuery(Character character, int experience, Action<bool, WebError> callback)
        {
            if (_request == null)
            {
                _request = new Web.ExperienceBuy.ExperienceBuyRequest()
                {
                    Parameters = new Web.ExperienceBuy.ExperienceBuyRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        Character = character.Type.ToString(),
                        Experience = experience
                    }
                };
                _callback = callback;

                SendRequest(_request, OnExperienceBuyCompletedHandler);
            }
        }
        private void OnExperienceBuyCompletedHandler()
        {
            // Captured before _request is cleared, because the callback needs them afterwards.
            bool        ok    = _request.Response.Ok;
            WebError    error = _request.Response.Error;

            if (ok)
            {
                // The cast assumes the completed response is an ExperienceBuyResponse. The
                // Result's type is what lets the reader chain pick the experience reader.
                Web.ExperienceBuy.ExperienceBuyResults      ds = ((Web.ExperienceBuy.ExperienceBuyResponse)      _request.Response).Result;

                // Updates the character and the balances before the caller is notified.
                Read(ds);
            }

            // Cleared before the callback so that the callback can start a new purchase.
            _request = null;

            // A null callback is allowed, and then the reply is applied without any notification.
            if (_callback != null) _callback(ok, error);
        }

        /// <summary>
        /// The avatar argument never reaches the parameters. Only identity and character type are
        /// sent, so the new index comes from the reply.
        /// </summary>
        public void SendBuyAvatarQuery(Character character, int avatar, Action<bool, WebError> callback)
        {
            if (_request == null)
            {
                _request = new Web.AvatarBuy.AvatarBuyRequest()
                {
                    Parameters = new Web.AvatarBuy.AvatarBuyRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        Character = character.Type.ToString()
                    }
                };
                _callback = callback;

                SendRequest(_request, OnAvatarBuyCompletedHandler);
            }
        }
        private void OnAvatarBuyCompletedHandler()
        {
            bool        ok    = _request.Response.Ok;
            WebError    error = _request.Response.Error;

            if (ok)
            {
                // Nothing in this handler uses the avatar value passed to the send. The index
                // applied comes from this Result only.
                Web.AvatarBuy.AvatarBuyResults  ds = ((Web.AvatarBuy.AvatarBuyResponse)_request.Response).Result;

                Read(ds);
            }

            _request = null;

            if (_callback != null) _callback(ok, error);
        }

        /// <summary>
        /// As with avatars, the aura argument is unused and only the character type is sent.
        /// </summary>
        public void SendBuyAuraQuery(Character character, int aura, Action<bool, WebError> callback)
        {
            if (_request == null)
            {
                _request = new Web.AuraBuy.AuraBuyRequest()
                {
                    Parameters = new Web.AuraBuy.AuraBuyRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        Character = character.Type.ToString()
                    }
                };
                _callback = callback;
                SendRequest(_request, OnAuraBuyCompletedHandler);
            }
        }
        private void OnAuraBuyCompletedHandler()
        {
            Debug.DebugManager.Log(" 1 OnAuraBuyCompletedHandler");
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                // On failure Read is skipped, so the aura index and balances keep their local
                // values and only the callback reports the error.
                Web.AuraBuy.AuraBuyResults ds = ((Web.AuraBuy.AuraBuyResponse)_request.Response).Result;

                Read(ds);
            }

            Debug.DebugManager.Log("2 OnAuraBuyCompletedHandler");
            _request = null;

            if (_callback != null) _callback(ok, error);
            Debug.DebugManager.Log("3 OnAuraBuyCompletedHandler");
        }

        public void SendBuyCharacterQuery(Character character, Action<bool, WebError> callback)
        {
            // Nothing is stored unless the send is accepted, so a dropped call cannot change which
            // character a pending reply opens.
            if (_request == null)
            {

                // Set before sending so that BuyCharacterDsr knows which character to open on
                // success.
                Data.BuyCharacter = character;

                _request = new Web.BuyCharacter.BuyCharacterRequest()
                {
                    Parameters = new Web.BuyCharacter.BuyCharacterRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        Character = character.Type.ToString()
                    }
                };
                _callback = callback;
                // Data.BuyCharacter is not cleared on completion. It stays set until the next
                // accepted character purchase replaces it.
                SendRequest(_request, BuyCharacterCompletedHandler);
            }
        }

       

        private void BuyCharacterCompletedHandler()
        {
            Debug.DebugManager.Log(" 1 BuyCharacterCompletedHandler");

            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                // Read receives a Result that carries only balances. The character to open is
                // taken from Data.BuyCharacter, set when the request was sent.
                Web.BuyCharacter.BuyCharacterResults ds = ((Web.BuyCharacter.BuyCharacterResponse)_request.Response).Result;
                
                Read(ds);        
            }
            
            Debug.DebugManager.Log("2 BuyCharacterCompletedHandler");
            // Cleared after Read, so the reader runs while the DAO still reports busy, and before
            // the callback, so the callback sees the DAO as idle.
            _request = null;

            if (_callback != null) _callback(ok, error);
            Debug.DebugManager.Log("3 BuyCharacterCompletedHandler");
        }
        
    }
}

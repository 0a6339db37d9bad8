/*
 * Singleton that owns the inbox message store and re-raises the store's change event as its own
 * OnChanged. After Init with a web controller, it fetches messages through a DAO that shares the
 * same store.
 */
using System;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.InBox.Data;

namespace com.VelteRel.Games.TribalFight.InBox
{
    public class InBoxManager 
    {
        Action _onChanged;
        public event Action OnChanged { add { _onChanged += value; } remove { _onChanged -= value; } }

        private static InBoxManager _instance;
        public readonly Data.Messages Messages;

        InBoxDAO _dao;

        public static InBoxManager I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InBoxManager();
                }
                return _instance;
            }
        }

        private InBoxManager()
        {
            Messages = new Data.Messages();
            Messages.OnChanged += OnChangedHandler;
        }

        private void OnChangedHandler()
        {
            if (_onChanged != null)
            {
                _onChanged();
            }
        }

        /// <summary>
        /// A null controller leaves the DAO unset, so GetMessages does nothing until Init succeeds.
        /// </summary>
        public void Init(IWebController webController)
        {
            if (webController == null)
            {
                return;
            }

            _dao = new InBoxDAO(this.Messages, webController);
        }

        public void GetMessages()
        {
            if (_dao != null)
            {
                // On success OnChanged fires once more, in addition to any changes the store
                // itself reported; a failed query raises nothing.
                _dao.SendGetMessagesQuery((bool ok, WebError error) => 
                {
                    if (ok && _onChanged != null)
                    {
                        _onChanged();
                    }
                });
            }
        }

    }
}

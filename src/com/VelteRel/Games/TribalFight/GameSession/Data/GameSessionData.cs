/*
 * Holds the player's profile id and social login type, persists both through SaveManager and reads
 * them back in Load. The id "1" marks an unregistered profile, so IsRegistered is true for any
 * other stored id.
 */
using System;
using com.VelteRel.Games.TribalFight.Saver;

namespace com.VelteRel.Games.TribalFight.GameSession.Data
{
    public class GameSessionData : IData
    {
        private string _uid;
        private SocialType _useSocial;
        public bool IsRegistered { get; private set; }
        internal string Uid
        {
            get
            {
                return _uid;
            }

            set
            {
                _uid = value;
                
                SaveManager.I.SetString(SaveKey.ProfileUID.ToString(), _uid);
                // Reloading after the save recomputes IsRegistered from the new id and refreshes
                // UseSocial from storage.
                Load();

            }
        }

        public SocialType UseSocial
        {
            get { return _useSocial; }
            internal set
            {
                if (_useSocial != value)
                {
                    _useSocial = value;

                    SaveManager.I.SetString(SaveKey.ProfileSocial.ToString(), _useSocial.ToString());
                }
            }
        }

        public GameSessionData()
        {
            Reset();
            Load();
        }

        private void Load()
        {
            _uid = SaveManager.I.GetString(SaveKey.ProfileUID.ToString(), "1");
            // Enum.Parse throws if the stored text is not a SocialType name.
            _useSocial = (SocialType) Enum.Parse(typeof(SocialType), SaveManager.I.GetString(SaveKey.ProfileSocial.ToString(), SocialType.None.ToString()));
            IsRegistered = _uid != "1";
        }

        public void Reset()
        {
            // Only the in-memory values change; the saved id stays until Uid is set again.
            _uid = "1";
            IsRegistered = false;
        }
    }
}

/*
 * A singleton that selects a character and buys a level, avatar, aura or new character for it.
 * After Init it sends each purchase through CustomisationDAO, and the callback raises the matching
 * success or failure event. Without Init, purchases change the Character locally and success
 * events come straight from the Buy methods or from the character's own events. SetCharacter
 * copies the selected character into the DAO's data only if Init has already run.
 */
using System;

using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Web;

using CustomisationAll = com.VelteRel.Games.TribalFight.Customisation;

namespace com.VelteRel.Games.TribalFight.Customisation
{
	public class Customisation
	{
		/// <summary>
		/// Created on first access and shared by every caller afterwards.
		/// </summary>
		public static Customisation I
		{
			get
			{
				if (_instance == null) _instance = new Customisation();
				return _instance;
			}
		}
		private static Customisation _instance;

	    public Character Character { get; private set; }

	    public event Action<Character> OnSetCharacter
	    {
	        add { _onSetCharacter += value; }
	        remove { _onSetCharacter -= value; }
	    }
		private Action<Character> _onSetCharacter;

	    public event Action OnBoughtLevel
	    {
	        add { _onBoughtLevel += value; }
	        remove { _onBoughtLevel -= value; }
	    }
	    private Action _onBoughtLevel;

	    public event Action<WebError> OnBoughtLevelFaild
	    {
	        add { _onBoughtLevelFaild += value; }
	        remove { _onBoughtLevelFaild -= value; }
	    }
	    private Action<WebError> _onBoughtLevelFaild;

	    public event Action OnBoughtAvatar
	    {
	        add { _onBoughtAvatar += value; }
	        remove { _onBoughtAvatar -= value; }
	    }
	    private Action _onBoughtAvatar;

	    public event Action<WebError> OnBoughtAvatarFaild
	    {
	        add { _onBoughtAvatarFaild += value; }
	        remove { _onBoughtAvatarFaild -= value; }
	    }
	    private Action<WebError> _onBoughtAvatarFaild;

        public event Action OnBoughtAura
        {
            add { _onBoughtAura += value; }
            remove { _onBoughtAura -= value; }
        }
        private Action _onBoughtAura;

	    public event Action<WebError> OnBoughtAuraFaild
	    {
	        add { _onBoughtAuraFaild += value; }
	        remove { _onBoughtAuraFaild -= value; }
	    }
	    private Action<WebError> _onBoughtAuraFaild;

	    public event Action OnBoughtCharacter
	    {
	        add { _onBoughtCharacter += value; }
	        remove { _onBoughtCharacter -= value; }
	    }
	    private Action _onBoughtCharacter;

	    public event Action<WebError> OnBoughtCharacterFaild
	    {
	        add { _onBoughtCharacterFaild += value; }
	        remove { _onBoughtCharacterFaild -= value; }
	    }
	    private Action<WebError> _onBoughtCharacterFaild;

	    private CustomisationDAO _dao;

	    /// <summary>
	    /// False before Init, because there is no DAO yet.
	    /// </summary>
	    public bool IsBusy
        {
            get { return _dao != null && _dao.IsBusy; }
        }

        /// <summary>
        /// Creates the DAO that switches every Buy method from local changes to server requests;
        /// until this runs, purchases are applied directly to the Character.
        /// </summary>
        public void Init(IWebController webController)
	    {
            _dao = new CustomisationDAO(webController);
        }

        /// <summary>
        /// A null character is ignored, and setting the same reference again raises no event.
        /// </summary>
        public void SetCharacter(Character character)
        {
            if (character == null) return;
            
            if (Character != character)
            {
                Character = character;

                if (_dao != null)
                {
                    // The response readers apply results to CustomisationData.Character, so the
                    // DAO's data must point at the selected character before a purchase is sent.
                    _dao.Data.Character = Character;
                }

                if (_onSetCharacter != null) _onSetCharacter(character);    
            }
        }

        public void BuyLevel()
        {
            if (Character == null) return;

            // Experience needed to pass the level cap, plus one: ExperienceMax 100 and Experience
            // 40 give 100 - 40 + 1 = 61. The int casts truncate, so 99.7 counts as 99.
            int dlExperience = (int)Character.Level.ExperienceMax - (int)Character.Experience.Value + 1;
            Debug.DebugManager.Log("ExperienceMax " +Character.Level.ExperienceMax+" ExperienceCurr "+ Character.Experience.Value+" dlExperience = "+dlExperience);

            if (_dao != null)
            {
                // Server path: the callback's flag picks the event, true raising OnBoughtLevel and
                // false raising OnBoughtLevelFaild with the error.
                _dao.SendBuyLevelQuery(Character, dlExperience, (bool b, WebError error) => {
                    if (b && _onBoughtLevel != null) _onBoughtLevel();
                    if (!b && _onBoughtLevelFaild != null) _onBoughtLevelFaild(error);
                });
            }
            else
            {
                if (Character != null)
                {
                    // The flag is reset before subscribing. If AddExperience raises OnLevel during
                    // the call, the handler sets it and raises OnBoughtLevel, and the check below
                    // skips a second raise.
                    _levelHandled = false;
                    Character.OnLevel += OnLevelHandelr;
                    Character.AddExperience(dlExperience);   
                }

                // Fires only if OnLevelHandelr did not already raise OnBoughtLevel.
                if (!_levelHandled && _onBoughtLevel != null) _onBoughtLevel();
            }
        }

	    public void BuyAvatar()
	    {
            if (Character == null) return;

            if (_dao != null)
	        {
                // Asks the server for the next avatar index, one above the current one.
                _dao.SendBuyAvatarQuery(Character, Character.AvatarIndex + 1, (bool b, WebError error) => {
                    if (b && _onBoughtAvatar != null) _onBoughtAvatar();
                    if (!b && _onBoughtAvatarFaild != null) _onBoughtAvatarFaild(error);
                });	    		
	        }
	        else
	        {
	        	if(Character != null) {
					// Local path: the handler removes itself on the first OnAvatar and raises
					// OnBoughtAvatar, so repeated avatar changes do not notify again. No failure
					// event exists in this mode.
					Character.OnAvatar += OnAvatarHandelr;
					Character.SetAvatarIndex(Character.AvatarIndex + 1);      		
	        	}

                
            }
	    }

	    public void BuyAura()
        {
            if (Character == null) return;

            if (_dao != null)
            {
                // Asks the server for the next aura index. The callback raises success or failure
                // the same way as the other purchases.
                _dao.SendBuyAuraQuery(Character, Character.AuraIndex + 1, (bool b, WebError error) => {
                    Debug.DebugManager.Log("BuyAura Callback ok = " +b+ "OnBoughtAura = "+ _onBoughtAura);
                    if (b && _onBoughtAura != null) _onBoughtAura();
                    if (!b && _onBoughtAuraFaild != null) _onBoughtAuraFaild(error);
                });
            }
            else
            {
                if (Character != null)
                {
                    // Local path: the handler removes itself on the first OnAura and then raises
                    // OnBoughtAura.
                    Character.OnAura += OnAuraHandelr;
                    Character.SetAuraIndex(Character.AuraIndex + 1);
                }
                
            }
        }

        /// <summary>
        /// Buys the character passed in, not the selected one. On the server path the reader finds
        /// it through CustomisationData.BuyCharacter.
        /// </summary>
        public void BuyCharacter(Character character)
	    {
	        if (character == null) return;

            if (_dao != null)
            {
                _dao.SendBuyCharacterQuery(character, (bool b, WebError error) => {
                    if (b && _onBoughtCharacter != null) _onBoughtCharacter();
                    if (!b && _onBoughtCharacterFaild != null) _onBoughtCharacterFaild(error);
                });
            }
            else
            {
                if (character != null)
                {
                    // Local path calls Open directly and raises no OnBoughtCharacter event.
                    character.Open();
                }
            }
        }

        ///////////////////////////////////////////////Без сервера
        private void OnAvatarHandelr()
        {
            // Unsubscribing first keeps one purchase to one notification.
            Character.OnAvatar -= OnAvatarHandelr;
            if (_onBoughtAvatar != null) _onBoughtAvatar();
        }

        private void OnAuraHandelr()
        {
            Character.OnAura -= OnAuraHandelr;
            if (_onBoughtAura != null) _onBoughtAura();
        }

        /// <summary>
        /// Set by OnLevelHandelr so BuyLevel knows OnBoughtLevel was already raised during
        /// AddExperience.
        /// </summary>
        private bool _levelHandled;

        private void OnLevelHandelr()
        {
            Character.OnLevel -= OnLevelHandelr;
            _levelHandled = true;
            if (_onBoughtLevel != null) _onBoughtLevel();
        }
    }
}

/*
 * Drives one selection tile for a fixed character type. Awake caches the tile's own sprite and the
 * matching crewman from Team.I, Start subscribes the level display to the character's OnLevel
 * event, and each enable refreshes the tile into one of three looks: locked, can unlock, or
 * available with its level shown. A click either opens the unlock window or selects the character
 * for customisation, and records the type as selected once the character is available.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Customisation;
using UnityEngine;
using Privanor;
using Privanor.Serialization.AsPlainText;
using Privanor.Serialization.AsJSON;
using Privanor.Publishers;

public class CharacterContainer : MonoBehaviour, IHasLocker {
	
	/// <summary>
	/// The three looks a tile can take, chosen in SetUnlockIcon from the character's own flags.
	/// </summary>
	private enum AvailableCharacerType
	{
		Locked,
		CanUnlock,
		Unlocked
	}

    [SerializeField]
    private CharacterType characterType;

	[SerializeField]private UISprite locker;
	[SerializeField]private UISprite spriteLevel;

	[SerializeField]private UILabel labelLevel;
	
	private UISprite mText;
	private Character _character;
	
	/// <summary>
	/// Lock state of the tile itself, separate from the character's IsLocked; while true, clicks
	/// are ignored.
	/// </summary>
	public bool IsLocked { get; private set;}
	
	void Awake () {
        mText = GetComponent<UISprite>();
	    _character = Team.I.GetCrewman(characterType);
	    
	}
	
	void Start()
	{
		_character.OnLevel += showLevel;
	}
	
	void OnEnable()
	{
	    SetUnlockIcon();
	}

	void OnDisable()
	{
		_character.OnLevel -= showLevel;
	}

	public void SetUnlockIcon()
	{
        // The character's IsLocked wins; otherwise IsAvailable picks between can-unlock and
        // unlocked.
        if (_character.IsLocked)
        {
            SetTexture(AvailableCharacerType.Locked);
        }
        else if (_character.IsLocked == false && _character.IsAvailable == false)
	    {
            SetTexture(AvailableCharacerType.CanUnlock);
        } 
        else if (_character.IsLocked == false && _character.IsAvailable == true)
        {
            SetTexture(AvailableCharacerType.Unlocked);
        }
   }
	
	public void Lock()
	{
		if(IsLocked!=true) 
			IsLocked = true;
	}
	
	public void Unlock()
	{
		if(IsLocked!=false) 
			IsLocked = false;
	}


    
	void OnClick()
	{
		if(IsLocked) return;
        
		// A character that is locked or not yet available opens the unlock window; only an
		// available one is selected.
		if(_character.IsLocked || _character.IsAvailable == false)
			UnlockCharacter();
		else
			changeSelectedCharacter();

        // Reads availability through the Team indexer rather than the cached _character.
        if (Team.I[characterType].IsAvailable)
		{
			CharactersFactory.SelectedType = this.characterType;
		}
	}

	private void SetTexture(AvailableCharacerType type)
	{
		// A tile without its own UISprite is left as it is.
		if (mText == null) return;
		
		switch (type) {
		case AvailableCharacerType.Unlocked:
			mText.spriteName = "available" + characterType;
			locker.gameObject.SetActive(false);
			showLevel();
			break;
		case AvailableCharacerType.CanUnlock:
			mText.spriteName = "available" + characterType; 
			locker.GetComponent<UISprite>().spriteName = "lock"; 
            locker.gameObject.SetActive(true);
            hideLevel();
            break;
		case AvailableCharacerType.Locked:
			// Locked tiles use the bare type name as sprite, the other two prefix it with
			// available, and the locker icon switches between lock2 and lock.
			mText.spriteName = characterType.ToString();
			locker.GetComponent<UISprite>().spriteName = "lock2";
			locker.gameObject.SetActive(true);
            hideLevel();
            break;
		default:
			break;
		}

	}

	public void UnlockCharacter()
	{
		// Passes the requested type, the currently selected type and this tile to the unlock
		// window.
		WindowsManager.ShowWindow<WindowUnlockCharacter>(new WindowUnlockCharacerArg(characterType, CharactersFactory.SelectedType, this));
	}
	
	private void changeSelectedCharacter()
	{
		Customisation.I.SetCharacter(_character);
	}

	public CharacterType getCharacterType()
	{
		return characterType;
	}
	
	private void showLevel()
	{

		if (_character != null)
		{
		    // Levels are shown one-based: Number 0 displays 1.
		    labelLevel.text = ((int)_character.Level.Number + 1).ToString();
			spriteLevel.gameObject.SetActive(true);
		}
    }
	
	private void hideLevel()
	{
		spriteLevel.gameObject.SetActive(false);
	}

	private void updateLevel(Character instance)
	{
        if (instance != null && instance.Type == CharactersFactory.SelectedType)
        {
        }
	}

}

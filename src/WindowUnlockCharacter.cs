/*
 * Window that offers to unlock a character. It shows the model, first-avatar bonuses, title and
 * price. The unlock button calls Buy on the parameter and waits for one of two outcomes. On
 * success the window marks the container unlocked and makes the character current in Team,
 * CharactersFactory and Customisation. On failure the window just hides. In both cases it detaches
 * both handlers.
 */
using UnityEngine;
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Requirements;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Dialogs;



public class WindowUnlockCharacter : NGUIWindow
{
	public CharacterModelWidget ModelWidget;
	public BonusesWidget Bonuses;
	public UIButton UnlockButton;
	[SerializeField] private UILabel titleLabel;
	
	public UILabel CostLabel;
	
	/// <summary>
	/// The last instance to run Awake.
	/// </summary>
	public static WindowUnlockCharacter I;
	
	private GameObject _characterModel;

	public CharacterType  characterType { get; private set; }

	public IWindowUnlockCharacterArg Parameter
	{
		get
		{
			return (IWindowUnlockCharacterArg)base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}

	protected override void ReadParameter()
	{
		base.ReadParameter();
		
		if(CostLabel && LocalizationManager.isTrueTypeFont && (LocalizationManager.langNode.trueTypeFont != null))
		{
			CostLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
		}
		else if(CostLabel)
		{
			CostLabel.bitmapFont = LocalizationManager.langNode.mainFont;
			
		}


		// Without a container the type becomes None and no widget is filled.
		if (Parameter.CharacterContainer != null) 
		{
			// The character is taken from the container, not from Parameter.CharacterType.
			characterType = Parameter.CharacterContainer.getCharacterType();
			Character character = Team.I.GetCrewman(characterType);
						
			if(ModelWidget)
			{
				ModelWidget.Parameter = new CharacterModelWidgetArg(character);
			}
			
			if(Bonuses)
			{
				// Passing null as the second bonuses leaves only the first avatar's bonuses to
				// display.
				Bonuses.Parameter = new BonusesWidgetArg(character.Avatars[0].Bonuses, null);	
			}
			
			if(UnlockButton)
			{
				// The button is enabled only when the character is not locked.
				UnlockButton.isEnabled = !character.IsLocked;
			}
			
			titleLabel.text = LocalizationManager.Text("dojo.class." + (characterType == CharacterType.TigerBlue ? "Tiger" :  characterType.ToString())).ToUpper();
			string currencyString = Parameter.Currency == CurrencyType.Silver ? LocalizationManager.Text("coin.silver") : LocalizationManager.Text("coin.gold");
			
			if(CostLabel)
			{
				// Fills the localized button text with price and currency name, e.g. 300 and the
				// silver coin text.
				CostLabel.text = string.Format(LocalizationManager.Text("window.unlock.button"), Parameter.Price, currencyString);	
			}
		}
		else 
		{
			characterType = CharacterType.None;
		}
	}
	
	protected override void Awake()
	{
		I = this;
	}
	
	
	public void Close()
	{
		MusikManager.SetNormalVolume();
		Hide();
	}	

	public void UnlockAvatarHandler()
	{
		if(Parameter != null)
		{
			// Both handlers are attached before Buy because the failure event can fire inside Buy
			// itself.
			Parameter.OnBoughtCharacter += OnBoughtCharacterHandler;
			Parameter.OnBoughtCharacterFaild += OnBoughtCharacterFaildHandler;
			Parameter.Buy();
		}
	}
	
		
	private void OnBoughtCharacterHandler()
	{		
		// Both handlers are removed whichever outcome fires, so a later click attaches exactly one
		// pair again.
		Parameter.OnBoughtCharacter -= OnBoughtCharacterHandler;		
		Parameter.OnBoughtCharacterFaild -= OnBoughtCharacterFaildHandler;
		Parameter.CharacterContainer.SetUnlockIcon();
		Team.I.SetCurrentCharacter(Parameter.CharacterType);
		CharactersFactory.SelectedType = Parameter.CharacterType;
		Customisation.I.SetCharacter(Team.I[Parameter.CharacterType]);
		Hide();
	}
	
	private void OnBoughtCharacterFaildHandler()
	{
		Parameter.OnBoughtCharacter -= OnBoughtCharacterHandler;		
		Parameter.OnBoughtCharacterFaild -= OnBoughtCharacterFaildHandler;
		Hide();
	}
}

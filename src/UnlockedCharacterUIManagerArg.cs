/*
 * Wraps one Character for the character panel. It exposes the character's name, type, bonuses, and
 * requirement and model arguments built from it. It also buys the next avatar or aura: it checks
 * the player's money, asks Customisation to buy, and when the bought event arrives it advances the
 * index and logs the spend. Subscribe and Unsubscribe relay the character's avatar, aura and level
 * events through this object's own events, and must be called in pairs.
 */
using UnityEngine;
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Requirements;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Dialogs;



public class UnlockedCharacterUIManagerArg : IUnlockedCharacterUIManagerArg, IParameter
{
	public event Action OnAvatar;
	public event Action OnAura;
	public event Action OnLevel;

	/// <summary>
	/// Source of every value this object exposes; set once in the constructor.
	/// </summary>
	private Character _character;
	
	public UnlockedCharacterUIManagerArg(Character character)
	{
		_character = character;
	}
	
	public string Name
	{
		get
		{
			// TigerBlue shares the "Tiger" name; every other type uses its enum name, which feeds
			// localization keys.
			return _character.Type == CharacterType.TigerBlue ? "Tiger" : _character.Type.ToString();
		}
	}
	
	public CharacterType CharacterType
	{
		get
		{
			return _character.Type;
		}
	}
	
	public void BuyAvatar()
	{
		// The price of the next purchase comes from the entry at the current index. Gold wins when
		// present, e.g. a requirement with Gold 50 and Silver 200 is checked as 50 gold.
		Requirements requirements = _character.Avatars[_character.AvatarIndex].Requirements;
		CurrencyType currencyType = requirements.Has(RequirementType.Gold) ? CurrencyType.Gold : CurrencyType.Silver;
		float cost = requirements.Has(RequirementType.Gold) ? requirements.Get(RequirementType.Gold) : requirements.Get(RequirementType.Silver);
		
		if(cost <= MoneyManager.I.Get(currencyType))
		{
			// The handler is attached only for an affordable purchase and removes itself when the
			// bought event fires, so each purchase hooks it once.
			Customisation.I.OnBoughtAvatar += OnBoughtAvatarHandler;
			Customisation.I.BuyAvatar();
		}
		else
		{
			ShowDialogNotEnoughMoney(currencyType);
		}
	}
	
	public void BuyAura()
	{
		Requirements requirements = _character.Auraes[_character.AuraIndex].Requirements;
		CurrencyType currencyType = requirements.Has(RequirementType.Gold) ? CurrencyType.Gold : CurrencyType.Silver;
		float cost = requirements.Has(RequirementType.Gold) ? requirements.Get(RequirementType.Gold) : requirements.Get(RequirementType.Silver);
		
		if(cost <= MoneyManager.I.Get(currencyType))
		{
			Customisation.I.OnBoughtAura += OnBoughtAuraHandler;
			Customisation.I.BuyAura();
		}
		else
		{
			ShowDialogNotEnoughMoney(currencyType);
		}
	}
	
	public void AddExperience(int experience)
	{
		_character.AddExperience(experience);
	}
	
	public IRequirementsWidgetArg AuraRequirements
	{
		get
		{
			// A new argument is built on each read, with BuyAura as the purchase callback.
			return new AuraRequirementsWidgetArg(Team.I.GetCrewman(_character.Type), _character, BuyAura);
		}
	}
	
	public IRequirementsWidgetArg AvatarRequirements
	{
		get
		{
			return new AvatarRequirementsWidgetArg(Team.I.GetCrewman(_character.Type), _character, BuyAvatar);
		}
	}
	
	public Bonuses AuraBonuses
	{
		get
		{
			return _character.Auraes[_character.AuraIndex].Bonuses;
		}
	}
	
	public Bonuses AvatarBonuses
	{
		get
		{
			return _character.Avatars[_character.AvatarIndex].Bonuses;
		}
	}
	
	public CharacterModelWidgetArg ModelArg
	{
		get
		{
			return new CharacterModelWidgetArg(_character);
		}
	}
	
	private void ShowDialogNotEnoughMoney(CurrencyType currencyType)
	{
		// Choosing Yes opens the shop on the currency that was short.
		var arg = new WindowDialogArg(string.Format(LocalizationManager.Text("error.enoughmoneydeposit"))) { ActionYes = () =>
		{
			WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(MainScreen.I, currencyType));
		} }; 
		DialogManager.ShowDialog(arg);
	}
	
	private void OnBoughtAvatarHandler()
	{
		Customisation.I.OnBoughtAvatar -= OnBoughtAvatarHandler;
		
		// Price and currency are read before the index is incremented, so they describe the step
		// just bought. The log then records the new index.
		Requirements requirements = _character.Avatars[_character.AvatarIndex].Requirements;
		CurrencyType currencyType = requirements.Has(RequirementType.Gold) ? CurrencyType.Gold : CurrencyType.Silver;
		int cost = requirements.Has(RequirementType.Gold) ? (int)requirements.Get(RequirementType.Gold) : (int)requirements.Get(RequirementType.Silver);
		
		_character.SetAvatarIndex(_character.AvatarIndex + 1);
		
		// The cost fills the first slot for silver purchases and the second for gold, e.g. 200
		// silver logs (200, 0, ...).
		MoneyLog log = new MoneyLog(requirements.Has(RequirementType.Gold) ? 0 : cost, 
										requirements.Has(RequirementType.Gold) ? cost : 0, 
										0, 
										0, 
										0,
										CharacterType.None,
										"Buy Avatar",
										true,
										string.Empty,
										string.Empty,
										_character.AvatarIndex.ToString());
		
		DevToDevManager.MoneyEvent(log);
	}
	
	private void OnBoughtAuraHandler()
	{
		Debug.Log("OnBoughtAuraHandler");
		
		Customisation.I.OnBoughtAura -= OnBoughtAuraHandler;
		Requirements requirements = _character.Auraes[_character.AuraIndex].Requirements;
		CurrencyType currencyType = requirements.Has(RequirementType.Gold) ? CurrencyType.Gold : CurrencyType.Silver;
		int cost = requirements.Has(RequirementType.Gold) ? (int)requirements.Get(RequirementType.Gold) : (int)requirements.Get(RequirementType.Silver);
		
		_character.SetAuraIndex(_character.AuraIndex + 1);
		
		MoneyLog log = new MoneyLog(requirements.Has(RequirementType.Gold) ? 0 : cost, 
										requirements.Has(RequirementType.Gold) ? cost : 0, 
										0, 
										0, 
										0,
										CharacterType.None,
										"Buy Aura",
										true,
										string.Empty,
										string.Empty,
										_character.AuraIndex.ToString());
		
		DevToDevManager.MoneyEvent(log);
	}
	
	public void Subscribe()
	{
		// Each call adds another set of handlers; Unsubscribe removes one set.
		_character.OnAvatar += OnAvatarHandler;
		_character.OnAura += OnAuraHandler;
		_character.OnLevel += OnLevelHandler;
	}
	
	public void Unsubscribe()
	{
		_character.OnAvatar -= OnAvatarHandler;
		_character.OnAura -= OnAuraHandler;
		_character.OnLevel -= OnLevelHandler;
	}
	
	private void OnAvatarHandler()
	{
		// Events without listeners are null, so each relay checks before raising.
		if(OnAvatar != null)
		{
			OnAvatar();
		}
	}
	
	private void OnAuraHandler()
	{
		if(OnAura != null)
		{
			OnAura();
		}
	}
	
	private void OnLevelHandler()
	{
		if(OnLevel != null)
		{
			OnLevel();
		}
	}
}

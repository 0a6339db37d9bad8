/*
 * Prices the unlock of a character from its first avatar's requirements and runs the purchase. Buy
 * either starts a Customisation purchase and waits for OnBoughtCharacter, or shows a
 * not-enough-money dialog and raises OnBoughtCharacterFaild. The window subscribes to both events
 * before calling Buy.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Requirements;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Dialogs;

public class WindowUnlockCharacerArg : IWindowUnlockCharacterArg, IParameter
{
	public event Action OnBoughtCharacter;
	public event Action OnBoughtCharacterFaild;
	private CharacterType _type;
	
	private CharacterType _checkerType;
	
	private CharacterContainer _characterContainer;
	private Character _character;
	private CurrencyType _currency;
	
	private int _price;
	
	public CharacterType CharacterType
	{
		get
        {
            return _type;
        }
    }
	public CharacterType CharacterCheckerType
	{
		get
        {
            return _checkerType;
        }
    }
	
	public CharacterContainer CharacterContainer
	{
		get
        {
            return _characterContainer;
        }
    }
	
	public CurrencyType Currency
	{
		get
        {
            return _currency;
        }
    }
	
	public int Price
	{
		get
        {
            return _price;
        }
    }
	
	public WindowUnlockCharacerArg(CharacterType type, CharacterType _checker, CharacterContainer container)
	{
		_character = Team.I[type];
		_type = type;
		_checkerType = _checker;
		_characterContainer = container;
		// Silver is preferred here, e.g. a requirement with Silver 300 prices the unlock at 300
		// silver, and one with only Gold 20 at 20 gold. The float cost is truncated to int.
		_price = (int)(_character.Avatars[0].Requirements.Has(RequirementType.Silver) ? _character.Avatars[0].Requirements.Get(RequirementType.Silver) : _character.Avatars[0].Requirements.Get(RequirementType.Gold));
		
		_currency = _character.Avatars[0].Requirements.Has(RequirementType.Silver) ? CurrencyType.Silver : CurrencyType.Gold;
	}
	
	public void Cancel()
	{
	}
	
	public void Buy()
	{
		if(_price <= MoneyManager.I.Get(_currency))
		{
			Customisation.I.OnBoughtCharacter += OnBoughtCharacterHandler;
			Customisation.I.BuyCharacter(_character);
		}
		else
		{
			ShowDialogNotEnoughMoney(_currency);
		}
	}
	
	private void ShowDialogNotEnoughMoney(CurrencyType currencyType)
	{
		var arg = new WindowDialogArg(string.Format(LocalizationManager.Text("error.enoughmoneydeposit"))) { ActionYes = () =>
		{
			WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(MainScreen.I, currencyType));
		} }; 
		DialogManager.ShowDialog(arg);
		// Raised right after the dialog opens, while Buy is still running, so listeners must
		// subscribe before calling Buy.
		if (OnBoughtCharacterFaild != null)
		{
			OnBoughtCharacterFaild();
		}
	}
	
	private void OnBoughtCharacterHandler()
	{
		// This is a one-shot handler, removed before relaying, so a later purchase does not fire
		// it twice.
		Customisation.I.OnBoughtCharacter -= OnBoughtCharacterHandler;
		if(OnBoughtCharacter != null)
		{
			OnBoughtCharacter();
		}
	}
}

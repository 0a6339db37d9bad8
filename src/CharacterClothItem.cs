/*
 * Drives one row of a clothing list: it shows an item's icon, price controls and an equip or
 * unequip button, and turns presses into purchase, equip or unequip requests. Init binds the row
 * to an item and subscribes to the item's equip events, the items manager's purchase event and a
 * dojo appearance event; Unsubscribe, run from Init and OnDestroy, removes those same handlers.
 * Each state change ends in UpdateItem, which recomputes the visible controls from IsPrize,
 * IsLocked, IsAvailable and IsEquiped. A purchase is passed to the static OnBuyPress listener
 * together with OnPurchasedHandler, which logs the spend and equips the item half a second later.
 */
using System;
using System.Collections;
using UnityEngine;
using Ins = com.VelteRel.Games.TribalFight.Items.ItemsManager;

using _Cust = com.VelteRel.Games.TribalFight.Customisation;
using _D = com.VelteRel.Games.TribalFight.Data;
using _Dialog = com.VelteRel.Dialogs;

using _I = com.VelteRel.Games.TribalFight.Items.Data;
using _M = com.VelteRel.Games.TribalFight.Money;
using _PG = com.VelteRel;
using _Scroll = com.VelteRel.Games.TribalFight.Scroll;
using _Trbl = com.VelteRel.Games.TribalFight;
using _Tutorials = com.VelteRel.Games.TribalFight.Tutorials;

public class CharacterClothItem : MonoBehaviour, _Trbl.IHasLocker
{
	/// <summary>
	/// Set only by Init with a non-null item; several methods read it without a null check, so they
	/// assume Init has bound an item.
	/// </summary>
	private _I.Item _item;

	public UILabel PriceSilver;
	public UILabel PriceGold;
	public UISprite icon;
	public UISprite payIcon;
    public UISprite spriteUp;
	public UILabel butonTxt;
	public UISprite buttonSpr;
	public BoxCollider Button;
    public BoxCollider UnlockButton;
    public BoxCollider EquipButton;
	public UILabel ScrollLabel;
	public UILabel msgLabel;
	public GameObject ScrollGroup;
	public BonusesWidget BonusesWidget;

	/// <summary>
	/// Static, so one listener serves every row; it receives the row's item and OnPurchasedHandler,
	/// which logs the spend and equips the item for the currency it is given.
	/// </summary>
	public static event Action<_I.Item, Action<_PG.CurrencyType>> OnBuyPress;

	_PG.CurrencyType _currency;

	/// <summary>
	/// Row-level lock, separate from the item's own IsLocked; it only blocks BuyForSilver and
	/// BuyForGold.
	/// </summary>
	public bool IsLocked { get; private set; }

	/// <summary>
	/// Stored in PlayerPrefs per item id, so the reveal in ShowOpenFx plays once per item across
	/// sessions; a key that was never set reads as 0, which means false.
	/// </summary>
	bool isShowButtonUnlock { 
		get { return PlayerPrefs.GetInt("ShowButtonUnlock_" + _item.Id) == 1; }
		set { PlayerPrefs.SetInt("ShowButtonUnlock_" + _item.Id, value ? 1 : 0); }
	}

	/// <summary>
	/// The button label uses the language's TrueType font only when the language asks for one and
	/// supplies it; otherwise it uses the language's bitmap font.
	/// </summary>
	void Awake()
	{
		if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
		{
			butonTxt.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
		}
		else
		{
			butonTxt.bitmapFont = LocalizationManager.langNode.mainFont;
		}
	}

	void OnDestroy()
	{
		Unsubscribe();
	}

	public void Lock()
	{
		if(!IsLocked)
		{
			IsLocked = true;
		}
	}

	public void Unlock()
	{
		if(IsLocked)
		{
			IsLocked = false;
		}
	}

	/// <summary>
	/// A null item makes an empty placeholder row with the unknown icon, all three buttons hidden
	/// and the message shown, and no subscriptions are made.
	/// </summary>
	public void Init(_I.Item item)
	{
		if (item != null)
		{
			// Runs before _item is replaced so the handlers come off the previous item, not the
			// new one.
			Unsubscribe();
			_item = item;
			if (BonusesWidget)
			{
				BonusesWidget.Parameter = new BonusesWidgetArg(_item.Bonuses, null);
			}
			Subscribe();
			UpdateItem();
            // Sets the overlay sprite fully transparent even for prize items, where UpdateItem
            // leaves its colour alone.
            spriteUp.color = new Color(1, 1, 1, 0);
		}
		else
		{
			icon.spriteName = "ico_unknown";

			Button.gameObject.SetActive(false);
			EquipButton.gameObject.SetActive(false);
			UnlockButton.gameObject.SetActive(false);
			msgLabel.gameObject.SetActive(true);
		}
	} 

	void Subscribe()
	{
		if (_item != null)
		{
			_item.OnEquip += UpdateItem;
			_item.OnUnequip += UpdateItem;

			_Trbl.Items.ItemsManager.I.OnPurchased += HandleOnPurchased;
            WindowDojo.isAppearanceTo += ShowOpenFx;
		}
	}

	/// <summary>
	/// The manager raises this for any purchase; only the bound item causes a refresh.
	/// </summary>
	void HandleOnPurchased( _I.Item item )
	{
		if (item == _item)
		{
			UpdateItem();
		}
	}

	void Unsubscribe()
	{
		if (_item != null)
		{
			_item.OnEquip -= UpdateItem;
			_item.OnUnequip -= UpdateItem;
			_Trbl.Items.ItemsManager.I.OnPurchased -= HandleOnPurchased;
            WindowDojo.isAppearanceTo -= ShowOpenFx;
		}
	}

    /// <summary>
    /// Only id 6 is acted on. The first time for this item the overlay fades out over 2 seconds,
    /// the flag is stored and the buy button is revisited; on later times the overlay is hidden at
    /// once.
    /// </summary>
    private void ShowOpenFx ( int id ) {
        if (id == 6) {
            if (isShowButtonUnlock == false) {
                TweenAlpha.Begin(spriteUp.gameObject, 2, 0);
                isShowButtonUnlock = true;
                StartCoroutine(WaitAndOpenBuy());
            }
            else {
                spriteUp.color = new Color(1, 1, 1, 0);
            }
        }
    }

    /// <summary>
    /// After the 2-second wait the buy button is shown again only while the item is not yet
    /// available.
    /// </summary>
    IEnumerator WaitAndOpenBuy () {
        TweenAlpha.Begin(spriteUp.gameObject, 2, 0);
        yield return new WaitForSeconds(2);
        if (Button) {
            Button.gameObject.SetActive(!_item.IsAvailable);
        }
    }

	/// <summary>
	/// Prize items that are still locked show as the unknown placeholder. Otherwise the pay icon
	/// and buy button show while the item is unavailable and the equip button while it is
	/// available. An available item gets the "button.equip" label and blue sprite when unequipped,
	/// or "button.unequip" and the green sprite when equipped; for an unavailable item the label is
	/// left unchanged.
	/// </summary>
	void UpdateItem()
	{
		if (_item != null)
		{
            // Prize items keep whatever alpha the reveal fade left on the overlay.
            if (!_item.IsPrize) {
                spriteUp.color = new Color(1, 1, 1, 0);
            }
			if(_item.IsPrize && _item.IsLocked)
			{
				icon.spriteName = "ico_unknown";
				Button.gameObject.SetActive(false);
				EquipButton.gameObject.SetActive(false);
				UnlockButton.gameObject.SetActive(false);
				msgLabel.gameObject.SetActive(true);
			}
			else
			{
				UnlockButton.gameObject.SetActive(false);
				msgLabel.gameObject.SetActive(false);
				icon.spriteName = _item.Icon;
                if (payIcon) {
                    payIcon.gameObject.SetActive(!_item.IsAvailable);
                }

				if (Button)
				{
					Button.gameObject.SetActive(!_item.IsAvailable);
				}

				if (EquipButton)
				{
					EquipButton.gameObject.SetActive(_item.IsAvailable);
				}

				if (_item.IsAvailable)
				{
					if (!_item.IsEquiped)
					{
						if (butonTxt)
						{
							butonTxt.text = LocalizationManager.Text("button.equip");
						}
                        if (EquipButton) {
                            EquipButton.GetComponent<UISprite>().spriteName = "button_blue_03";
                        }
					
					
					}
					else
					{
						if (butonTxt)
						{
							butonTxt.text = LocalizationManager.Text("button.unequip");
						}
                        if (EquipButton) {
                            EquipButton.GetComponent<UISprite>().spriteName = "button-green-bw";
                        }
					}
				}
			}
		}
	}

    public void OnUnlock () {
        UpdateItem();
    }

	/// <summary>
	/// Branches on item state: an unavailable item is bought with silver if funds suffice, an
	/// available unequipped item is equipped, and an equipped one is unequipped. Nothing happens
	/// without an item or while the row is locked.
	/// </summary>
	public void BuyForSilver()
	{
		if (_item == null || IsLocked)
		{
			return;
		}
		
		if (!_item.IsAvailable)
		{
			if (CheckCurrency(_PG.CurrencyType.Silver))
			{
				Buy(_PG.CurrencyType.Silver);
			}
		}
		else if (!_item.IsEquiped)
		{
			Equip();
		}
		else if (_item.IsEquiped)
		{
			Unequip();
		}
	}


	/// <summary>
	/// Same branching as BuyForSilver, but it checks and buys with gold, so the scroll requirement
	/// in CheckCurrency does not apply.
	/// </summary>
	public void BuyForGold()
	{
		if (_item == null || IsLocked)
		{
			return;
		}
		
		if (!_item.IsAvailable)
		{
			if (CheckCurrency(_PG.CurrencyType.Gold))
			{
                Buy(_PG.CurrencyType.Gold);
            }
		}
		else if (!_item.IsEquiped)
		{
			Equip();
		}
		else if (_item.IsEquiped)
		{
			Unequip();
		}
	}

	/// <summary>
	/// Raises OnBuyPress directly, without the lock and currency checks the Buy methods make; with
	/// no listener nothing happens.
	/// </summary>
	public void TryBuy()
	{
		if (OnBuyPress != null)
		{
			OnBuyPress.Invoke(_item, OnPurchasedHandler);
		}
	}

	/// <summary>
	/// The price entry is looked up by the currency's enum name and checked against MoneyManager. A
	/// silver purchase must also pass the scroll check against the collected scroll count; only
	/// that failure shows a dialog here.
	/// </summary>
	bool CheckCurrency(_PG.CurrencyType currency)
	{
		if (!_M.MoneyManager.I.Check(currency, _item.Price[currency.ToString()].Value))
		{
			return false;
		}
		if (currency == _PG.CurrencyType.Silver && !_item.Price.Enough("scroll", _Scroll.ScrollManager.I.Collected))
		{
			_Dialog.DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("error.enoughscrolls")));
			return false;
		}
		return true;
	}

	void Buy(_PG.CurrencyType currency)
	{
		if (OnBuyPress != null)
		{
			OnBuyPress.Invoke(_item, OnPurchasedHandler);
		}
	}

	/// <summary>
	/// Toggles the equipped state based on IsEquiped alone, without the row lock used by the buy
	/// methods.
	/// </summary>
	public void TryEquiped()
	{
		if (!_item.IsEquiped)
		{
			Equip();
		}
		else if (_item.IsEquiped)
		{
			Unequip();
		}
	}

	/// <summary>
	/// The handler is attached before EquipItem so it is in place even if the manager raises
	/// OnEquiped during the call; it detaches on the first event it receives.
	/// </summary>
	void Equip()
	{
		_Trbl.Items.ItemsManager.I.OnEquiped += OnEquipedHandler;
		_Trbl.Items.ItemsManager.I.EquipItem(_item);
	}

	void Unequip()
	{
		_Trbl.Items.ItemsManager.I.OnUnequiped += OnUnequipedHandler;
		_Trbl.Items.ItemsManager.I.UnequipItem(_item);
	}

	/// <summary>
	/// Only the spent currency's price is logged, plus the scroll price for silver purchases. For
	/// example, a gold purchase with a Gold price of 50 logs silver 0, gold 50 and scroll 0.
	/// </summary>
	void OnPurchasedHandler(_PG.CurrencyType currency)
	{
		int silver = 0;
		int gold = 0;
		int scroll = 0;
		
		if (currency == _PG.CurrencyType.Gold)
		{
			gold = _item.Price[currency.ToString()].Value;
		}
		
		if (currency == _PG.CurrencyType.Silver)
		{
			silver = _item.Price[currency.ToString()].Value;
		}
		
		if (currency == _PG.CurrencyType.Silver)
		{
			if (_item.Price.Has("scroll"))
			{
				scroll = _item.Price["scroll"].Value;
			}
		}
		MoneyLog moneyLog = new MoneyLog(silver, gold, scroll, 0, 0, _Trbl.CharacterType.None, "Buy Item", true, string.Empty, string.Empty, _item.Name);
		DevToDevManager.MoneyEvent(moneyLog);
		
		// The freshly bought item is equipped after WaitAndEquip's half-second delay.
		StartCoroutine(WaitAndEquip());

    }
	
	IEnumerator WaitAndEquip()
	{
		yield return new WaitForSeconds(0.5f);
		Equip();
	}
	
	/// <summary>
	/// Detaches first so each Equip call is handled once, then reapplies the equipped items to the
	/// team and refreshes this row.
	/// </summary>
	void OnEquipedHandler(_I.Item item)
	{
		_Trbl.Items.ItemsManager.I.OnEquiped -= OnEquipedHandler;
		EquipItemsToCharacters();
		UpdateItem();		
	}
	
	/// <summary>
	/// Passes the manager's Items.Get(true) result to every character in the team.
	/// </summary>
	void EquipItemsToCharacters()
	{
		foreach (_D.Characters.Character one in _D.Team.I)
		{
			one.Equip(_Trbl.Items.ItemsManager.I.Items.Get(true));
		}
	}
	
	void OnUnequipedHandler(_I.Item item)
	{
		_Trbl.Items.ItemsManager.I.OnUnequiped -= OnUnequipedHandler;
		EquipItemsToCharacters();
		UpdateItem();	
	}

	public void ShowThis()
	{
		_Trbl.Items.ItemsManager.I.Try(_item);
	}

	/// <summary>
	/// Each frame the buy and unlock colliders are enabled only when tutorial "7" is done and
	/// neither customisation nor the items manager is busy; a disabled collider ignores presses.
	/// </summary>
	void Update()
	{
		if (Button)
		{
			Button.enabled = _Tutorials.TutorialsManager.I.GeTutorialById("7").IsDone && !_Cust.Customisation.I.IsBusy && !Ins.I.IsBusy;
		}

		if (UnlockButton)
		{
			UnlockButton.enabled = _Tutorials.TutorialsManager.I.GeTutorialById("7").IsDone && !_Cust.Customisation.I.IsBusy && !Ins.I.IsBusy;
		}
	}
}

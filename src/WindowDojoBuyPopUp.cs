/*
 * Shows a purchase pop-up for one item and lets the player buy it with gold or silver. Show stores
 * the item and a callback, then fills in whichever labels and sprite are assigned. The buy
 * handlers act only on an item that is not yet available. They check the player's balance and then
 * either buy the item or hide the pop-up. A purchase goes through ItemsManager and reports the
 * chosen currency to the callback before the pop-up hides itself.
 */
using System;
using com.VelteRel;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;
using UnityEngine;

public class WindowDojoBuyPopUp : MonoBehaviour
{
    /// <summary>
    /// When true, both buy handlers return without doing anything.
    /// </summary>
    public bool IsLocked { get; private set; }

    [SerializeField] public UILabel ItemName;
    [SerializeField] public BonusesWidget BonusesWidget;
    [SerializeField] public UILabel ItemGoldCost;
    [SerializeField] public UILabel ItemSilverCost;
    [SerializeField] public UILabel ItemScrollCost;
    [SerializeField] public UISprite sprite;
    [SerializeField] public GameObject ScrollGroup;

    private Item _item;
    private CurrencyType _currency;

    /// <summary>
    /// Set by Show and invoked once per Buy with the currency spent; it may be null.
    /// </summary>
    private Action<CurrencyType> _callbeck;

    public void Show(Item item, Action<CurrencyType> callbeck)
    {
        _item = item;
        _callbeck = callbeck;

        if (ItemName)
            ItemName.text = _item.Name;

        if (BonusesWidget)
            BonusesWidget.Parameter = new BonusesWidgetArg(_item.Bonuses, null);

        if (ItemGoldCost)
            ItemGoldCost.text = "" + _item.Price[CurrencyType.Gold.ToString()].Value;

        if (ItemSilverCost)
            ItemSilverCost.text = "" + _item.Price[CurrencyType.Silver.ToString()].Value;

        if (sprite)
            sprite.spriteName = _item.Icon;

        // The scroll cost group is shown only while the item has a scroll price and is still not
        // available.
        if (ScrollGroup)
            ScrollGroup.SetActive(_item.Price.Has("scroll") && !_item.IsAvailable);

        if (ItemScrollCost)
        {
            ItemScrollCost.color = Color.white;
            ItemScrollCost.text = _item.Price.Has("scroll")
                ? "" + _item.Price["scroll"].Value
                : string.Empty;
        }
    }

    public void OnBuyGold()
    {
        if (_item == null || IsLocked)
            return;

        // Items that are already available are ignored. A failed balance check hides the pop-up
        // after its error dialog has been shown.
        if (!_item.IsAvailable)
        {
            if (CheckCurrency(CurrencyType.Gold))
            {
                Buy(CurrencyType.Gold);
            }
            else
            {
               OnClose(); 
            }
        }
    }

    public void OnBuiSilver()
    {
        if (_item == null || IsLocked)
            return;

        if (!_item.IsAvailable)
        {
            if (CheckCurrency(CurrencyType.Silver))
            {
                Buy(CurrencyType.Silver);
            }
            else
            {
                OnClose();
            }
        }
    }
    
    

    /// <summary>
    /// Returns false after showing an error dialog that names the shortfall; for example, a silver
    /// price of 50 with 30 held reports 20 missing. Any other currency returns true.
    /// </summary>
    private bool CheckCurrency(CurrencyType currency)
    {
        if (currency == CurrencyType.Gold)
        {
            if (_item.Price[currency.ToString()].Value > MoneyManager.I.Get(currency))
            {
                var moneyNeeded = _item.Price[currency.ToString()].Value - MoneyManager.I.Get(currency);
           
                DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("error.enoughgold") + "\n" + LocalizationManager.Text("error.diff_money") + " " + moneyNeeded + " " + currency));
                return false;
            }
        }
        else if (currency == CurrencyType.Silver)
        {
            if (_item.Price[CurrencyType.Silver.ToString()].Value > MoneyManager.I.Get(CurrencyType.Silver))
            {
                var moneyNeeded =  _item.Price[CurrencyType.Silver.ToString()].Value - MoneyManager.I.Get(CurrencyType.Silver);
                DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("error.enoughsilver") + "\n" + LocalizationManager.Text("error.diff_money") + " " + moneyNeeded + " " + CurrencyType.Silver));
                
                return false;
            }
            
            // Scrolls are checked only on the silver path, after silver passes. With 3 scrolls
            // priced and 1 collected, 2 are missing and the text ends "2 Scrolls"; a single
            // missing scroll gives "1 Scroll".
            if (_item.Price.Has("scroll") && _item.Price["scroll"].Value > ScrollManager.I.Collected)
            {
                var missingscrolls = _item.Price["scroll"].Value - ScrollManager.I.Collected;
                DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("error.enoughscrolls") + "\n" + LocalizationManager.Text("error.diff_money") + " "+ missingscrolls+ " Scroll" + (missingscrolls > 1 ? "s" : string.Empty)));
                return false;
            }
        }

        return true;
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    private void Buy(CurrencyType currency)
    {
        // The currency is stored before buying so the callback receives it; the callback runs
        // after BuyItem returns, and the pop-up hides last.
        _currency = currency;
        ItemsManager.I.BuyItem(_item, currency);

        if (_callbeck != null)
        {
            _callbeck(_currency);
        }
        
        OnClose();
    }
}

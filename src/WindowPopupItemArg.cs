/*
 * Adapts an item for the item popup. Id, icon, prices and bonuses are read from the item on every
 * access rather than copied. It also holds the container to anchor to, the hide-price flag and an
 * optional hide callback.
 */
using com.VelteRel;
using System;
using com.VelteRel.Games.TribalFight;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Items.Data;

public class WindowPopupItemArg : IWindowPopupItemArg
{
    private Action _hideAction;
    private RatingType _ratingType;
    private Item _item;
    private GameObject _container;
    private bool _hidePrice;

    public WindowPopupItemArg(Item item, GameObject container, bool hidePrice, Action hideAction)
    {
        _item = item;
        _container = container;
        _hidePrice = hidePrice;
        _hideAction = hideAction;
    }

    #region IWindowPopupItemArg implementation

    public bool HidePrice
    {
        get
        {
            return _hidePrice;
        }
    }
    public GameObject Container
    {
        get
        {
            return _container;
        }
    }
    
    public int ItemId
    {
        get
        {
            return _item.Id;
        }
    }

    public ItemType ItemType
    {
        get
        {
            return _item.Type;
        }
    }

    public string ItemName
    {
        get
        {
            return _item.Name;
        }
    }

    public string ItemIcon
    {
        get
        {
            return _item.Icon;
        }
    }

    /// <summary>
    /// Prices are looked up by the keys "silver" and "gold" each time the property is read.
    /// </summary>
    public int ItemPriceSilver
    {
        get
        {
            return _item.Price["silver"].Value;
        }
    }

    public int ItemPriceGold
    {
        get
        {
            return _item.Price["gold"].Value;
        }
    }

    public int Power
    {
        // Power and Health come from the Damage and Health bonuses cast to int. If a bonus is
        // fractional, such as 12.9, it shows as 12.
        get
        {
            return (int)_item.Bonuses[BonusType.Damage];
        }
    }

    public int Health
    {
        get
        {
            return (int)_item.Bonuses[BonusType.Health];
        }
    }

    public void Hide()
    {
        if (_hideAction != null)
            _hideAction();

    }
    
    #endregion
}

/*
 * Shop window that shows either the gold panel or the silver panel, chosen by the arg's
 * currencyType. For gold it sorts the purchase catalog by price and gives the first widgets one
 * IAPItemWidgetArg each, in that order. Silver widgets keep their own serialized values. Hiding
 * cancels any open purchase and lets the arg restore the main menu.
 */
using com.VelteRel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Privanor;
using Privanor.Objects;
using IFacebook.Model;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Money;
using IFacebook.Common;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Matching.Data;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using UnityEngine;
using IFacebook.Request;
using com.VelteRel.Games.TribalFight;


public class WindowShop : NGUIWindow {
    #region Fields

    public IAPItemWidget[] CoinsWidgets;

    public GameObject goldPanel;
    public GameObject silverPanel;
    #endregion

    public IWindowShopArg Parameter {
        get {return (IWindowShopArg) base.Parameter;}
        set {base.Parameter = value;}
    }

    protected override void ReadParameter() {
        base.ReadParameter();
        
        if(Parameter.currencyType == CurrencyType.Gold)
        {
            silverPanel.SetActive(false);
            goldPanel.SetActive(true);
        }
        else if(Parameter.currencyType == CurrencyType.Silver)
        {
            silverPanel.SetActive(true);
            goldPanel.SetActive(false);
        }

        if (CoinsWidgets != null)
        {
		if(Parameter.currencyType == CurrencyType.Gold)
		{
			List<IIapProduct> lstItem = Parameter.Purchase.Catalog;

			lstItem.Sort(delegate(IIapProduct emp1, IIapProduct emp2) {
    			// Compares the first run of digits in each price, so "$1.99" sorts as 1 and
    			// "$10.99" as 10; a price with no digits makes int.Parse throw. List.Sort reorders
    			// the list that Catalog returns.
    			return int.Parse(Regex.Match(emp1.Price, @"\d+").Value).CompareTo(int.Parse(Regex.Match(emp2.Price, @"\d+").Value));
			});

			for (var i = 0; i < CoinsWidgets.Length; i++) 
			{
				// Widgets beyond the catalog size are left untouched.
				if (i < lstItem.Count)
				{
					var wtheItem = CoinsWidgets[i];
					if (wtheItem != null) {
						wtheItem.Parameter = new IAPItemWidgetArg(
							lstItem[i].ProductId, Parameter.Purchase);
					}
				}
			}
		}
        }
    }
    private void Start()
    {
        transform.localPosition = new Vector3(0f,0f,-500f);
    }
	public override void Hide()
	{
		// Cancels whatever purchase Game.Purchase has open before closing the arg.
		Game.Purchase.ForciblyCancelPurchase(string.Empty);
		if (Parameter != null)

        	Parameter.Close();
        base.Hide();
    }


}

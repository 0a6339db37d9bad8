/*
 * Drives one shop entry that buys gold or silver coins and sets its labels. Gold entries hand the
 * purchase to an IIAPItemWidgetArg. That arg is reachable through Parameter only after
 * ReadParameter has run, and only while currencyType is Gold. Silver entries spend gold directly:
 * ProductPrice is parsed as the gold cost, MoneyManager does the exchange, and a one-shot
 * OnExchange handler logs it. Start sets fonts and first texts. Update then rewrites the texts
 * every frame, from the arg when there is one and from CoinNumber otherwise.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Money;
using Privanor;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP;
using IFacebook.Common;
using IFacebook.Request;
using com.VelteRel.Games.TribalFight;
using JetBrains.Annotations;
using com.VelteRel;

public class IAPItemWidget : HasParameter
{
	/// <summary>
	/// Static, so it holds the button text of the last gold entry bought through any widget.
	/// </summary>
	public static string          PriceLB;
	public        UILabel         TitleLabel;
	public        UIButton        BuyButton;
	public        UILabel         ButtonLabel;
	public        UISprite        sButton;
	public		  string		  ProductID;
	public		  string		  ProductName;
	public		  string		  ProductPrice;
	public		  int			  CoinNumber;
	public		  CurrencyType    currencyType;
	private       bool            _parameterIsSet;
	/// <summary>
	/// Returns null for every non-Gold widget, so silver widgets always take the fallback branches
	/// in Buy and Update.
	/// </summary>
	public IIAPItemWidgetArg Parameter
	{
		get
		{
			if (currencyType == CurrencyType.Gold)
			{
				var val = (IIAPItemWidgetArg) base.Parameter;
				
				return val;
			}
			else
			{
				return null;
			}
		}

		set { base.Parameter = value; }
	}

	public void Buy()
	{
		if(Parameter != null)
		{
			PriceLB = Parameter.ButtonText;
		}
		
		
		if (currencyType == CurrencyType.Gold)
		{
			if (_parameterIsSet && Parameter != null)
			{
				Parameter.Buy(currencyType);
			}
			
		}
		if (currencyType == CurrencyType.Silver)
		{
			// ProductPrice must be an integer string; for example "50" checks for and exchanges 50
			// gold. Nothing happens when the gold balance is too low.
			if (MoneyManager.I.Check(CurrencyType.Gold, int.Parse(ProductPrice)))
			{
				// Subscribed just before the exchange; the handler removes itself, so one exchange
				// produces one log entry.
				MoneyManager.I.OnExchange+=OnExchangeHandler;
				MoneyManager.I.ExchangeGoldToSilver(int.Parse(ProductPrice));
			}
		}
	}

	private void OnExchangeHandler(CurrencyType currencyType)
	{
		MoneyLog ml = new MoneyLog (CoinNumber,
		                             int.Parse (ProductPrice),
		                             0, 0, 0,
		                             CharacterType.None,
		             				"Buy Silver", true, string.Empty, string.Empty, string.Empty);
		DevToDevManager.MoneyEvent(ml);

		
		MoneyManager.I.OnExchange -= OnExchangeHandler;
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();

		_parameterIsSet = true;
	}
	
	[UsedImplicitly]
	private void Start()
	{
		if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
		{
			ButtonLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
			TitleLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
		}
		else
		{
			ButtonLabel.bitmapFont = LocalizationManager.langNode.mainFont;
			TitleLabel.bitmapFont = LocalizationManager.langNode.mainFont;
		}

		if(currencyType == CurrencyType.Silver)
		{
			if(ButtonLabel)
			{
				ButtonLabel.text = ProductPrice;
			}
			if(TitleLabel)
			{
				TitleLabel.text = CoinNumber + " " + LocalizationManager.Text("coin.silver");
			}
		}
		if(currencyType == CurrencyType.Gold)
		{
			if(ButtonLabel)
			{
				ButtonLabel.text = LocalizationManager.Text("button.buy");
			}
			if(TitleLabel)
			{
				TitleLabel.text = CoinNumber + " " + LocalizationManager.Text("coin.gold");
			}
		}
	}
	
	private void Update()
	{
		// Arg texts, when present, overwrite whatever Start wrote.
		if (_parameterIsSet && Parameter != null)
		{
			if (Parameter != null)
			{
				if (ButtonLabel)
				{
					ButtonLabel.text = Parameter.ButtonText;
				}
				if (TitleLabel)
				{
					TitleLabel.text = Parameter.NameText;
				}
			}
		}
		else 
		{
			if(currencyType == CurrencyType.Silver && TitleLabel)
			{
				TitleLabel.text = CoinNumber + " " + LocalizationManager.Text("coin.silver");
			}
			if(currencyType == CurrencyType.Gold && TitleLabel)
			{
				TitleLabel.text = CoinNumber + " " + LocalizationManager.Text("coin.gold");
			}
		}
	}
}

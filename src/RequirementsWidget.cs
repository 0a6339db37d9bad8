//--------------------------------------------------------------------------------
// RequirementsWidget.cs
//--------------------------------------------------------------------------------
using UnityEngine;
using System;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Requirements;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Customisation;

//--------------------------------------------------------------------------------
public class RequirementsWidget : HasParameter
{
    /// <summary>
    /// The argument whose events are currently hooked, so the next ReadParameter can detach them.
    /// </summary>
    private IRequirementsWidgetArg   _prevParameter;

    public UILabel                  Message;
    public UISprite                 PriceIcon;
    public UILabel                  PriceValue;
    public GameObject               Price;

    public UIButton                 BuyButton;

    private GameObject              _model;

    //--------------------------------------------------------------------------------
    public    IRequirementsWidgetArg Parameter
    {
        get { return (IRequirementsWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    //--------------------------------------------------------------------------------
    protected override void         ReadParameter()
    {
        // Detach the old argument first, then record and subscribe the new one, so only one
        // argument feeds OnUpdateHandler at a time.
        Unsubscribe();
        _prevParameter = Parameter;
        Parameter.Subscribe();

        base.ReadParameter();

        // Recomputes availability and the message against the current game state, since the
        // argument may have been built well before it is shown.
        Parameter.Init();

        SetValue();

        // Any of these events re-runs Init and SetValue, so the widget tracks progress without
        // being rebuilt.
        Parameter.OnAura += OnUpdateHandler;
        Parameter.OnAvatar += OnUpdateHandler;
        Parameter.OnLevel += OnUpdateHandler;
    }

    //--------------------------------------------------------------------------------
    private void SetValue()
    {
        if (Message)
        {
            // The message appears only when the requirements are unmet. The buy button and price
            // below appear only when they are met, so the two are never visible together.
            Message.gameObject.SetActive(!Parameter.IsAvailable);
            Message.text = Parameter.Message;
        }

        if (Parameter.HasPrice && PriceIcon)
        {
            // Only Gold selects the gold icon; any other currency, including None, gets the silver
            // icon.
            PriceIcon.spriteName = Parameter.Currency == CurrencyType.Gold ? "icon_gold" : "icon_silver";
        }
        if (PriceValue)
        {
            // Written even when HasPrice is false; a RequirementsWidgetArg without a gold or
            // silver requirement makes this read "0".
            PriceValue.text = Parameter.Price.ToString();
        }

        if (BuyButton)
        {
            BuyButton.gameObject.SetActive(Parameter.IsAvailable);
        }
        if (Price)
        {
            Price.gameObject.SetActive(Parameter.IsAvailable);
        }
    }

    //--------------------------------------------------------------------------------
    private void                    Unsubscribe()
    {
        if (_prevParameter != null)
        {
            _prevParameter.Unsubscribe();

            _prevParameter.OnAura -= OnUpdateHandler;
            _prevParameter.OnAvatar -= OnUpdateHandler;
            _prevParameter.OnLevel -= OnUpdateHandler;
        }
    }

    //--------------------------------------------------------------------------------
    private void OnUpdateHandler()
    {
        // Init must run before SetValue, because IsAvailable and Message are cached values that
        // Init refreshes.
        Parameter.Init();
        SetValue();
    }

    //--------------------------------------------------------------------------------
    public void Buy()
    {
        // Guards against a missing argument and against buying while requirements are unmet, even
        // if the button were somehow clicked.
        if (Parameter != null && Parameter.IsAvailable)
        {
            Parameter.Buy();
        }
    }

    //--------------------------------------------------------------------------------
    private void Start()
    {
        // Message is used without a null check here, so it must be assigned.
        if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
        {
            Message.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        }
        else
        {
            Message.bitmapFont = LocalizationManager.langNode.mainFont;
        }
    }

    //--------------------------------------------------------------------------------
    private void Update()
    {
        if (BuyButton)
        {
            // Evaluated every frame: buying stays disabled until tutorial "7" reports done, and
            // while either the Customisation or the ItemsManager singleton is busy.
            BuyButton.isEnabled = 
                TutorialsManager.I.GeTutorialById("7").IsDone && 
                !Customisation.I.IsBusy && 
                !ItemsManager.I.IsBusy;
        }
    }
}

//--------------------------------------------------------------------------------
// CharacterWidget.cs
//--------------------------------------------------------------------------------
using UnityEngine;
using System;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Requirements;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Customisation;

//--------------------------------------------------------------------------------
public class CharacterWidget : HasParameter
{
    /// <summary>
    /// The argument whose events are currently hooked, kept so a later ReadParameter or OnDestroy
    /// can detach exactly those handlers.
    /// </summary>
    private ICharacterWidgetArg     _prevParameter;

    public UILabel                  Name;
    public UILabel                  Experience;
    public UILabel                  Level;
    public UILabel                  Health;
    public UILabel                  Damage;
    public UILabel                  Spell;

    public UISlider                 ExperienceBar;
    public UILabel                  ExperienceValue;

    public UISprite                 sprCharSpeedType;
    public UILabel                  lbCharSpeedType;

    public UIButton                 BuyLevelButton;

    private GameObject              _model;

    //--------------------------------------------------------------------------------
    public    ICharacterWidgetArg   Parameter
    {
        // The explicit cast throws InvalidCastException if the base holds a non-null value that is
        // not an ICharacterWidgetArg; null passes through.
        get { return (ICharacterWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    //--------------------------------------------------------------------------------
    protected override void         ReadParameter()
    {
        // Detaching the old argument first stops it from still calling UpdateData. When the same
        // argument is set again, this removes its handlers before they are re-added, so they are
        // not registered twice.
        Unsubscribe();
        Parameter.Subscribe();
        _prevParameter = Parameter;

        base.ReadParameter();

        // Fills every label once from the new argument before any event can trigger a redraw.
        UpdateData();

        // The item passed by these events is ignored; each handler just redraws the whole widget.
        Parameter.OnTry                     += OnTryHandler;
        Parameter.OnCancelTry               += OnCancelTryHandler;

        Parameter.OnEquiped                 += OnEquipedHandler;
        Parameter.OnUnequiped               += OnUnequipedHandler;

        // Level, aura and avatar changes have no payload, so they can call UpdateData directly.
        Parameter.OnLevel                   += UpdateData;
        Parameter.OnAura                    += UpdateData;
        Parameter.OnAvatar                  += UpdateData;
    }

    //--------------------------------------------------------------------------------
    private void                    Unsubscribe()
    {
        if (_prevParameter != null)
        {
            _prevParameter.Unsubscribe();

            _prevParameter.OnTry            -= OnTryHandler;
            _prevParameter.OnCancelTry      -= OnCancelTryHandler;

            _prevParameter.OnEquiped        -= OnEquipedHandler;
            _prevParameter.OnUnequiped      -= OnUnequipedHandler;

            _prevParameter.OnLevel          -= UpdateData;
            _prevParameter.OnAura           -= UpdateData;
            _prevParameter.OnAvatar         -= UpdateData;
        }
    }

    //--------------------------------------------------------------------------------
    private void                    OnDestroy()
    {
        // Detaches from the last argument so its events no longer reach a destroyed widget.
        Unsubscribe();
    }

    //--------------------------------------------------------------------------------
    private void OnTryHandler(Item item)
    {
        UpdateData();
    }

    //--------------------------------------------------------------------------------
    private void OnCancelTryHandler(Item item)
    {
        UpdateData();
    }

    //--------------------------------------------------------------------------------
    private void OnEquipedHandler(Item item)
    {
        UpdateData();
    }

    //--------------------------------------------------------------------------------
    private void OnUnequipedHandler(Item item)
    {
        UpdateData();
    }

    //--------------------------------------------------------------------------------
    private void                    UpdateData()
    {
        // Runs before any stat is read, on every redraw.
        EquipItemsToCharacters();

        // Unity's bool conversion on each UI reference skips fields left unassigned in the
        // inspector, so any subset of these labels may be wired.
        if (Name)
        {
            Name.text = LocalizationManager.Text("dojo.class." + Parameter.Name);
        }
        if (Experience)
        {
            Experience.text = Parameter.Experience + "/" + Parameter.ExperienceMax;
        }
        if (Level)
        {
            Level.text = LocalizationManager.Text("window.dojo.level") + " " + Parameter.Level;
        }
        if (Health)
        {
            Health.text = Parameter.Health.ToString();
        }
        if (Damage)
        {
            // Damage is shown as-is with a percent sign, while Spell is scaled by 100: a Spell of
            // 0.25 would display as "25%".
            Damage.text = Parameter.Damage + "%";
        }
        if (Spell)
        {
            Spell.text = Parameter.Spell * 100 + "%";
        }

        if (ExperienceBar)
        {
            // Casting the divisor to float forces float division: 30 experience out of 120 gives a
            // bar value of 0.25. A zero maximum yields infinity or NaN rather than an exception.
            ExperienceBar.value = (float)(Parameter.Experience / (float)Parameter.ExperienceMax);
        }

        if (ExperienceValue)
        {
            ExperienceValue.text = Parameter.Experience + "/" + Parameter.ExperienceMax;
        }

        // The sprite and the label below make the same two-way choice, so they always agree.
        if (sprCharSpeedType)
        {
            // Any speed type other than Faster falls back to the strong icon.
            sprCharSpeedType.spriteName = (Parameter.Speed == CharacterSpeedType.Faster ? "Fast_ico" : "Strong_ico");
        }

        if (lbCharSpeedType)
        {
            lbCharSpeedType.text = (Parameter.Speed == CharacterSpeedType.Faster ? LocalizationManager.Text("dojo.speedtype.lb.fast") : LocalizationManager.Text("dojo.speedtype.lb.strong"));
        }

        if (BuyLevelButton)
        {
            // The level purchase button is hidden once the character is at its last level.
            BuyLevelButton.gameObject.SetActive(!Parameter.IsLastLevel);
        }
    }

    //--------------------------------------------------------------------------------
    private void                    EquipItemsToCharacters()
    {
        // Equips every character in Team.I, not only the one this widget shows.
        foreach (Character character in Team.I)
        {
            character.Equip(ItemsManager.I.Items.Get(true));
        }
    }

    //--------------------------------------------------------------------------------
    private void Start()
    {
        // Uses the language's TrueType font when localization is in TrueType mode and one is set;
        // otherwise it uses the bitmap main font. Unlike UpdateData, this does not null-check Name
        // and Level, so both must be assigned.
        if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
        {
            Name.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        }
        else
        {
            Name.bitmapFont = LocalizationManager.langNode.mainFont;
        }

        if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
        {
            Level.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        }
        else
        {
            Level.bitmapFont = LocalizationManager.langNode.mainFont;
        }
    }

    //--------------------------------------------------------------------------------
    private void Update()
    {
        if (BuyLevelButton)
        {
            // Rechecked every frame, so the button stays disabled while either Customisation or
            // ItemsManager reports busy.
            BuyLevelButton.isEnabled = !Customisation.I.IsBusy && !ItemsManager.I.IsBusy;
        }
    }
}

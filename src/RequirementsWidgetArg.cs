//--------------------------------------------------------------------------------
// RequirementsWidgetArg.cs
//--------------------------------------------------------------------------------
using System;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Ladder;

using com.VelteRel.Games.TribalFight.Requirements;

//--------------------------------------------------------------------------------
public class RequirementsWidgetArg : IRequirementsWidgetArg
{
    //-------------------------------------------------------------------------
    #region Options and Variables

    protected Requirements      Requirements;

    /// <summary>
    /// The character whose progress is tested. HasRequirements only supplies events, plus
    /// requirements in subclasses, and may be a different character.
    /// </summary>
    private Character           _character;

    //-------------------------------------------------------------------------
    private Action              _buy;

    //-------------------------------------------------------------------------
    private bool                _isAvailable;
    /// <summary>
    /// Holds the text of the last requirement checked; it is not cleared between calls.
    /// </summary>
    private string              _msg;

    #endregion

    //-------------------------------------------------------------------------
    protected Character HasRequirements;

    //-------------------------------------------------------------------------
    public RequirementsWidgetArg(Character character, Character hasRequirements, Action buy) 
    {
        // Assigned before Init because Init is virtual; an override such as
        // AvatarRequirementsWidgetArg.Init reads HasRequirements before the subclass constructor
        // body runs.
        HasRequirements = hasRequirements;
        _character = character;
        _buy = buy;

        Init();

    }

    //-------------------------------------------------------------------------
    #region IRequirementsWidgetArg events
    public event Action OnAvatar;
    public event Action OnAura;
    public event Action OnLevel;

    #endregion

    public virtual void Init()
    {
        // Availability is cached, so IsAvailable does not change until Init is called again, as
        // RequirementsWidget does on each event.
        _isAvailable = CheckRequirements();
    }

    //-------------------------------------------------------------------------
    private bool CheckRequirements()
    {
        // Requirements are tested in a fixed order: avatar level, experience, level, chapter,
        // DragonRed. The first unmet one returns false with _msg describing it. If all pass, _msg
        // keeps the text of the last requirement present, or its previous value if none is
        // present.
        bool result = true;

        // AvatarLevel
        if (Requirements.Has(RequirementType.AvatarLevel))
        {
            _msg = string.Format(LocalizationManager.Text("window.dojo.needavatarlevel"), Requirements.Get(RequirementType.AvatarLevel));
            // Compares against the Number of the character's current avatar; a required 2 passes
            // with avatar Number 2 or 3.
            result = Requirements.Get(RequirementType.AvatarLevel) <= _character.Avatars[_character.AvatarIndex].Number;
            if (!result)
            {
                return result;
            }
        }

        // Level
        if (Requirements.Has(RequirementType.Experience))
        {
            // The message shows the level reached at the required experience, converted from the
            // zero-based level type. Level type 0 shows as 1. The test itself compares raw
            // experience.
            LevelType type = LevelsConfig.I.GetLevelsFor(_character.Type).GetLevelByExperience(Requirements.Get(RequirementType.Experience)).Number;
                    
            _msg = string.Format(LocalizationManager.Text("window.dojo.needlevel"), (int)type + 1);
            result = _character.Experience.Value >= Requirements.Get(RequirementType.Experience);
            if (!result)
            {
                return result;
            }
        }

        // Character Level
        if (Requirements.Has(RequirementType.Level))
        {
            _msg = string.Format(LocalizationManager.Text("window.dojo.needlevel"), Requirements.Get(RequirementType.Level));
            // Level.Number is zero-based, hence the +1: a required level of 5 is met once Number
            // is 4 or more.
            result = ((int)(_character.Level).Number + 1) >= ((int)Requirements.Get(RequirementType.Level));
            if (!result)
            {
                return result;
            }
        }
        

        // Chapter 
        if (Requirements.Has(RequirementType.Chapter) && (int)Requirements.Get(RequirementType.Chapter) != 0)
        {
            // A chapter value of 0 skips this check. A required 3 passes at chapter index 2 only
            // if that chapter is done; at index 3 it also needs that chapter done.
            Book bookConfig = BooksConfig.I.GetConfig(_character.Type);
            _msg = string.Format(LocalizationManager.Text("window.dojo.needChapter"), Requirements.Get(RequirementType.Chapter));
            result = ((bookConfig).CurrentlyChapterIndex + 1) >= ((int)Requirements.Get(RequirementType.Chapter)) && (bookConfig).CurrentlyChapter.IsDone; 
            if (!result)
            {
                return result;
            }
        }

        // Win to
        if (Requirements.Has(RequirementType.DragonRed))
        {
            // string.Format renders the enum member by its name, so the message receives
            // "DragonRed" rather than a number.
            _msg = string.Format(LocalizationManager.Text("window.dojo.needWinTo"), RequirementType.DragonRed);
            // This requirement is met once DragonRed is unlocked, whatever value the requirement
            // holds.
            result = !Team.I[CharacterType.DragonRed].IsLocked;
            if (!result)
            {
                return result;
            }
        }

        // Reached only when every requirement present passed.
        return true;
    }

    //-------------------------------------------------------------------------
    #region IParameter properties
    public bool IsAvailable 
    {
        get { return _isAvailable; }
    }
    public string Message 
    {
        get { return _msg; }
    }
    #endregion

    //-------------------------------------------------------------------------
    #region IPrice properties
    public bool HasPrice  
    {
        // True when either a gold or a silver requirement exists; otherwise Price is 0 and
        // Currency is None.
        get { return Requirements.Has(RequirementType.Gold) || Requirements.Has(RequirementType.Silver); }
    }
    public int Price      
    {
        get 
        {
            // Gold takes precedence when both exist, matching the order in Currency so the price
            // and its currency always agree.
            if (Requirements.Has(RequirementType.Gold))
            {
                return (int)Requirements.Get(RequirementType.Gold);
            }
            else if (Requirements.Has(RequirementType.Silver))
            {
                return (int)Requirements.Get(RequirementType.Silver);
            }

            // No price requirement gives a price of 0 and Currency None.
            return 0;
        }
    }
    public CurrencyType Currency 
    {
        get { return Requirements.Has(RequirementType.Gold) ? CurrencyType.Gold : Requirements.Has(RequirementType.Silver) ? CurrencyType.Silver : CurrencyType.None; }
    }
    #endregion

    //-------------------------------------------------------------------------
    #region IClickable methods
    public void Buy() 
    { 
        // A null buy delegate makes buying a no-op.
        if (_buy != null)
        {
            _buy();
        }
    }
    #endregion

    //-------------------------------------------------------------------------
    #region IParameter methods

    public void Subscribe()
    {
        // Each call adds another registration, so every Subscribe must be paired with one
        // Unsubscribe, as the widgets do through their previous-argument field.
        HasRequirements.OnAvatar                    += OnAvatarHandler;
        HasRequirements.OnAura                      += OnAuraHandler;
        HasRequirements.OnLevel                     += OnLevelHandler;
    }

    //-------------------------------------------------------------------------
    public void Unsubscribe()
    {
        HasRequirements.OnAvatar                    -= OnAvatarHandler;
        HasRequirements.OnAura                      -= OnAuraHandler;
        HasRequirements.OnLevel                     -= OnLevelHandler;
    }
    #endregion

    //--------------------------------------------------------------------------------
    private void OnAvatarHandler()
    {
        // The null check avoids a NullReferenceException when no widget is listening.
        if (OnAvatar != null)
        {
            OnAvatar();
        }
    }

    //--------------------------------------------------------------------------------
    private void OnAuraHandler()
    {
        if (OnAura != null)
        {
            OnAura();
        }
    }

    //--------------------------------------------------------------------------------
    private void OnLevelHandler()
    {
        if (OnLevel != null)
        {
            OnLevel();
        }
    }
}

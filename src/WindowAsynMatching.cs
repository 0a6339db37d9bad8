/*
 * Opponent-matching window for asynchronous PvP. Start hides the opponent area and requests the
 * single rating for the selected character type; the callback then creates a
 * WindowAsynMatchingArg, which starts the opponent search. ReadParameter builds the character
 * widgets, fills in your stats, subscribes to money changes and plays the scroll animation of the
 * opponent's character, with opponent data and buttons kept hidden. Only when the scroll completes
 * are the opponent's values, Reroll and Fight revealed and tutorials 3 or 6 advanced. Reroll
 * repeats that hide-and-scroll cycle, and Fight hands off to the argument.
 */
using System;
using HOTween = Holoville.HOTween.HOTween;
using Holoville.HOTween;
using UnityEngine;

using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Ratings;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowAsynMatching : NGUIWindow
{
    #region Public Fields 

    public CharacterBodyIconWidget                  CharacterBodyIconWidgetPref;
    public CharacterScrollWidget                    CharacterScrollWidgetPref;

    public Transform                                CharacterBodyIconWidgetContainer;
    public Transform                                CharacterScrollWidgetContainer;
    public GameObject OpponentDataContainer;
    public UILabel YouBetLabel;
    public UILabel OpponentBetLabel;
    public UILabel AmountBetLabel;
    public GameObject AmountValue;
    public UILabel CostRerollLabel;
    public UILabel YouNicknameLabel;
    public UILabel OpponentNicknameLabel;
    public UILabel YouRatingLabel;
    public UILabel OpponentRatingLabel;
    public UILabel YouHealthLabel;
    public UILabel OpponentHealthLabel;
    public UILabel YouAttackLabel;
    public UILabel OpponentAttackLabel;
    public UILabel YouSpellLabel;
    public UILabel OpponentSpellLabel;
    public UILabel YouComboLabel;
    public UILabel OpponentComboLabel;
    public GameObject ScrollFragmente;
    public UIButton RerollButton;
    public UIButton FightButton;
    public TutorialViewStep TutorialStep;
    #endregion
    #region Private Field 

    /// <summary>
    /// These are instantiated once from the prefabs; the null checks in the create methods stop a
    /// later read from making duplicates.
    /// </summary>
    private CharacterScrollWidget                                   _characterScrollWidget;
    private CharacterBodyIconWidget                                 _characterBodyIconWidget;

    #endregion 

    #region Public Methods 
    /// <summary>
    /// Typed view over the base parameter; the explicit cast throws if a parameter of another type
    /// is stored.
    /// </summary>
    public IWindowAsynMatchingArg Parameter
    {
        get {return (IWindowAsynMatchingArg)((HasParameter)this).Parameter;}
        set { ((HasParameter)this).Parameter = value; }
    }
    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (AmountValue) AmountValue.SetActive(false);

        CreateCharacterScrollWidget();
        CharacterBodyIconWidgetWidget();

        if (_characterScrollWidget)
        {
            // Opponent data and the buttons are revealed only from this completion callback, so
            // the scroll must finish before Fight or Reroll can be used.
            _characterScrollWidget.OnCompleted += new Action(ScrollOnCompletedHandler);
            _characterScrollWidget.CharacterType = Parameter.OpponentCharacter;
            _characterScrollWidget.Play();
        }

        if (_characterBodyIconWidget)
        {
            _characterBodyIconWidget.Parameter = new CharacterBodyIconWidgetArg(Parameter.YouCharacter, true);
        }

        if (YouBetLabel)
        {
            YouBetLabel.text = Parameter.YouSilverAccount.ToString();
        }

        if (CostRerollLabel)
        {
            CostRerollLabel.text = Parameter.RerollCost.ToString();
        }

        if (YouNicknameLabel)
        {
            YouNicknameLabel.text = Parameter.YouNickname;
        }

        if (YouRatingLabel)
        {
            YouRatingLabel.text = Parameter.YouRating.ToString();
        }

        if (YouHealthLabel)
        {
            YouHealthLabel.text = Parameter.YouHealth.ToString();
        }

        if (YouAttackLabel)
        {
            YouAttackLabel.text = Parameter.YouAttack.ToString();
        }

        if (YouSpellLabel)
        {
            YouSpellLabel.text = Parameter.YouSpell.ToString();
        }

        if (YouComboLabel)
        {
            YouComboLabel.text = Parameter.YouCombo.ToString();
        }

        // With no opponent known yet, the argument returns an empty nickname and zeros. This call
        // also shows AmountValue, which the next step hides again.
        SetOpponentValue();

        if (AmountValue) AmountValue.SetActive(false);

        PreparingToSearch();

        // Keeps your silver label current, for example after the reroll cost is deducted;
        // OnDestroy removes the handler.
        com.VelteRel.Games.TribalFight.Money.MoneyManager.I.OnChanged += new System.Action<com.VelteRel.CurrencyType>(OnChangedHandler);

    }

    private void OnChangedHandler(com.VelteRel.CurrencyType currencyType)
    {
        // Money can change before any parameter exists, so the label is left alone until then.
        if ((Parameter != null) && YouBetLabel)
        {
            YouBetLabel.text = Parameter.YouSilverAccount.ToString();
        }
    }

    void OnDestroy()
    {
        // A new delegate to the same method and instance compares equal, so this removes the
        // handler added in ReadParameter.
        com.VelteRel.Games.TribalFight.Money.MoneyManager.I.OnChanged -= new System.Action<com.VelteRel.CurrencyType>(OnChangedHandler); 
    }

    /// <summary>
    /// This hidden, disabled state is used on Start, after reading the parameter and again on
    /// reroll, and lasts until the scroll completes.
    /// </summary>
    private void PreparingToSearch()
    {
        if (OpponentDataContainer) OpponentDataContainer.SetActive(false);
        if (OpponentNicknameLabel) OpponentNicknameLabel.gameObject.SetActive(false);
        if (FightButton) { FightButton.isEnabled = false; FightButton.gameObject.SetActive(false); }
        if (RerollButton) { RerollButton.isEnabled = false; RerollButton.gameObject.SetActive(false); }
        if (ScrollFragmente) ScrollFragmente.SetActive(false);
    }

    private void SetOpponentValue()
    {
        if (AmountValue) 
        {
            AmountValue.transform.localScale = Vector3.one;
            AmountValue.SetActive(true);
        }

        if (AmountBetLabel)
        {
            AmountBetLabel.text = Parameter.Bet.ToString();
        }
        
        if (OpponentBetLabel)
        {
            OpponentBetLabel.text = Parameter.OpponentSilveAccount.ToString();
        }

        if (OpponentNicknameLabel)
        {
            OpponentNicknameLabel.text = Parameter.OpponentNickname;
        }

        if (OpponentRatingLabel)
        {
            OpponentRatingLabel.text = Parameter.OpponentRating.ToString();
        }

        if (OpponentHealthLabel)
        {
            OpponentHealthLabel.text = Parameter.OpponentHealth.ToString();
        }

        if (OpponentAttackLabel)
        {
            OpponentAttackLabel.text = Parameter.OpponentAttack.ToString();
        }

        if (OpponentSpellLabel)
        {
            OpponentSpellLabel.text = Parameter.OpponentSpell.ToString();
        }

        if (OpponentComboLabel)
        {
            OpponentComboLabel.text = Parameter.OpponentCombo.ToString();
        }
    }


    private void ScrollOnCompletedHandler()
    {
        if (OpponentDataContainer) OpponentDataContainer.SetActive(true);
        if (OpponentNicknameLabel) OpponentNicknameLabel.gameObject.SetActive(true);
        if (RerollButton) { RerollButton.isEnabled = true; RerollButton.gameObject.SetActive(true); }
        if (FightButton) { FightButton.isEnabled = true; FightButton.gameObject.SetActive(true); }
        // Fragment visibility follows the current opponent; with no opponent it keeps its previous
        // state.
        if (AsynchPvPManager.I.Opponent != null && ScrollFragmente) ScrollFragmente.SetActive(AsynchPvPManager.I.Opponent.HasScrollFragmente);
        
        // Rewrites the opponent labels from the argument's current opponent instead of the
        // placeholders shown earlier.
        SetOpponentValue();
        // During unfinished tutorial 3, a completed scroll finishes the current step and moves on
        // to the next.
        if (com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.IsAvaliable &&
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("3").IsDone == false &&
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial != null &&
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.Id == "3")
        {
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.Next();
        }

        // During unfinished tutorial 6, the scroll fragment is shown even if the opponent has
        // none, and the tutorial jumps to step 6.2.
        if (com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.IsAvaliable &&
           com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("6").IsDone == false &&
           com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial != null &&
           com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.Id == "6")
        {
            if (ScrollFragmente)
                ScrollFragmente.SetActive(true);
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.GotoStep("6.2");
        }
    }

    private void CreateCharacterScrollWidget()
    {
        // An instance is made only once, and only when both the prefab and the container are
        // assigned.
        if (!_characterScrollWidget && CharacterScrollWidgetPref && CharacterScrollWidgetContainer)
        {
            _characterScrollWidget = Instantiate(CharacterScrollWidgetPref) as CharacterScrollWidget;
            if (_characterScrollWidget)
            {
                // Reparented, then its local transform is reset so it sits at the container's
                // origin with unit scale and no rotation.
                _characterScrollWidget.transform.parent = CharacterScrollWidgetContainer;
                _characterScrollWidget.transform.localPosition = Vector3.zero;
                _characterScrollWidget.transform.localRotation = Quaternion.identity;
                _characterScrollWidget.transform.localScale = Vector3.one;
            }
        }
    } 


    private void CharacterBodyIconWidgetWidget()
    {
        // Same create-once pattern as the scroll widget, used for your own character's body icon.
        if (!_characterBodyIconWidget && CharacterBodyIconWidgetPref && CharacterBodyIconWidgetContainer)
        {
            _characterBodyIconWidget = Instantiate(CharacterBodyIconWidgetPref) as CharacterBodyIconWidget;
            if (_characterBodyIconWidget)
            {
                _characterBodyIconWidget.transform.parent = CharacterBodyIconWidgetContainer;
                _characterBodyIconWidget.transform.localPosition = Vector3.zero;
                _characterBodyIconWidget.transform.localRotation = Quaternion.identity;
                _characterBodyIconWidget.transform.localScale = Vector3.one;
            }
        }
    }

    #endregion 

    #region Unity 
	
	public void Start () 
    {
        PreparingToSearch();
        // One-shot subscription: the handler removes itself before it builds the argument.
        RatingsManager.I.OnSingle += new Action<com.VelteRel.Games.TribalFight.CharacterType>(OnSingleHandler);
        RatingsManager.I.GetSingle(CharactersFactory.SelectedType);
	}

    private void OnSingleHandler(com.VelteRel.Games.TribalFight.CharacterType character)
    {
        RatingsManager.I.OnSingle -= new Action<com.VelteRel.Games.TribalFight.CharacterType>(OnSingleHandler);
        // An opponent type None is replaced with TigerBlue before the search starts.
        Parameter = new WindowAsynMatchingArg(AsynchPvPManager.I.OpponentCharacter == com.VelteRel.Games.TribalFight.CharacterType.None ? com.VelteRel.Games.TribalFight.CharacterType.TigerBlue : AsynchPvPManager.I.OpponentCharacter);
    }

    void Update() {}
    #endregion 

    #region Gui Handlers 

    /// <summary>
    /// Ignored until the rating callback has created the parameter.
    /// </summary>
    public void Cancel()
    {
        if (Parameter != null)
        {
            Hide();
        }
    }

    public void Reroll()
    {
        if (Parameter != null)
        {
            // Stops when the silver balance can't cover RerollCost, in which case nothing is
            // hidden or charged.
            if (!Parameter.CheckCurrency()) return;
            Parameter.Reroll();
            if (RerollButton) { RerollButton.isEnabled = false; RerollButton.gameObject.SetActive(false); }
            if (FightButton) { FightButton.isEnabled = false; FightButton.gameObject.SetActive(false); }
            if (OpponentDataContainer) OpponentDataContainer.SetActive(false);
            if (OpponentNicknameLabel) OpponentNicknameLabel.gameObject.SetActive(false);
            // Replaying the scroll leads back to ScrollOnCompletedHandler, which reveals the
            // buttons and data again for the new opponent.
            if (_characterScrollWidget) {
                _characterScrollWidget.Play();

                if (AmountValue) AmountValue.SetActive(false);
            }
            if (ScrollFragmente) ScrollFragmente.SetActive(false);
            // In unfinished tutorial 6, the current step is hidden while the new opponent scrolls
            // in.
            if (com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.IsAvaliable &&
                com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("6").IsDone == false &&
                com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.Id == "6")
            {
                com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Hide();
            }
        }
    }

    public void Fight()
    {
        if (Parameter != null)
        {
            // An unfinished, current tutorial 3 has its current step completed before the fight begins.
            if (com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.IsAvaliable &&
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("3").IsDone == false &&
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial != null &&
            com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.Id == "3")
            {
                com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.CurrentlyTutorial.Next();
            }
            // The argument starts the match and loads the battle scene once the start event
            // arrives.
            Parameter.Fight();
        }
    }

    #endregion
}

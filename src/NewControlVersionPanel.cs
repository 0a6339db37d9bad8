/*
 * Maps the player's control buttons onto the active fighter's skill components. Every action
 * funnels into Do, which drops it during magic-impact states and refuses light moves while a close
 * opponent is attacking. Otherwise Do stores the action in a single-slot buffer while the fighter
 * is busy, or activates the matching AbstractFighterActiveComponent. The buffer is replayed when
 * the fighter raises OnFreed or its FighterMove raises OnMoveFinish. Strong, feint and defence
 * buttons show cooldown by tweening FillAmount from 0 to 1 over the component's TimeLocked, and
 * the fireball button follows the spell battery every frame.
 */
using System;
using AnimationSystem;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay.GUI;
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// Панель управления игроком.
/// Раширенный вариант.
/// </summary>
public class NewControlVersionPanel : MonoBehaviour
{
    /// <summary>
    /// Single-slot queue for an action requested while the fighter was busy; None means the slot is
    /// empty.
    /// </summary>
    private NewControlActionType _commandBuffer = NewControlActionType.None;
    private IFighter _fighter;
    private FighterSpellImpact _fighterSpellImpact;
    private FighterMove _fighterMove;
    private FighterDefence _fighterDefence;
    private FighterOpponent _fighterOpponent;

    private Tutorial _tutorial;

    public UIButton SimpleImpactButton;
    public SkillButton StrongImpactButton;
    public FireballButton SpellmpactButton;
    public SkillButton FientButton;
    public SkillButton DefenceButton;

    /// <summary>
    /// Globals access point
    /// </summary>
    public static NewControlVersionPanel I { get; private set; }
    /// <summary>
    /// Must be called before any input reaches OnPress or Do, which dereference _fighter without a
    /// null check. Passing null or the current fighter changes nothing, and each component lookup
    /// on Root may yield null.
    /// </summary>
    public void SetFighter(IFighter fighter)
    {
        if (_fighter != fighter && fighter != null)
        {
            _fighter = fighter;
            _fighter.OnFreed += OnFreedHandler;
            _fighterSpellImpact = _fighter.Root.GetComponent<FighterSpellImpact>();
            _fighterMove = _fighter.Root.GetComponent<FighterMove>();
            _fighterDefence = _fighter.Root.GetComponent<FighterDefence>();
            _fighterOpponent = _fighter.Root.GetComponent<FighterOpponent>();
            if(_fighterMove != null)
            {
                _fighterMove.OnMoveFinish += OnMoveFinishHandler;
            }

            if(_fighterDefence != null)
            {
                _fighterDefence.OnCoolDown += OnCoolDownHandler;
            }
        }
    }

    void OnFreedHandler(IFighter fighter)
    {
        ReadFromBuffer();
    }

    /// <summary>
    /// Defence cooldown comes from this event, because Do passes no button for Defence. The button
    /// empties and refills linearly over TimeLocked seconds, e.g. from 0 to 1 in 3 s when
    /// TimeLocked is 3.
    /// </summary>
    void OnCoolDownHandler()
    {
        DefenceButton.FillAmount = 0;
		HOTween.To (DefenceButton, _fighterDefence.TimeLocked, new TweenParms().Prop("FillAmount", 1).Ease(EaseType.Linear));
    }

    void OnMoveFinishHandler()
    {
        ReadFromBuffer();
    }

    /// <summary>
    /// A buffered Defence goes through CheckForPressedDefence, so the button's press state at
    /// replay time, not at buffering time, decides Use or Unuse.
    /// </summary>
    void ReadFromBuffer()
    {
        if(_commandBuffer == NewControlActionType.Defence)
        {
            _commandBuffer = NewControlActionType.None;
            CheckForPressedDefence();
        }
        else
        {
            // The buffer is cleared before calling Do so that Do can store the action again if the
            // fighter is still busy. With an empty buffer, Do receives None, which matches no case
            // and activates nothing.
            var cmd = _commandBuffer;
            _commandBuffer = NewControlActionType.None;
            Do(cmd);
        }
    }

    /// <summary>
    /// TutorialsManager.I must exist when Awake runs. Buttons start hidden only when tutorials are
    /// available, tutorial "1" is not done and it is the current tutorial; step events then reveal
    /// them. Otherwise the simple, strong, feint and defence buttons are enabled, while the
    /// fireball button is only shown because its enabled state follows FillAmount.
    /// </summary>
    void Awake()
    {
        I = this;
        bool active = true;
        if(TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("1").IsDone && TutorialsManager.I.CurrentlyTutorial.Id == "1")
        {
            active = false;
            _tutorial = TutorialsManager.I.GeTutorialById("1");
            _tutorial.OnTutorialDone += OnTutorialDoneHandler;
            _tutorial.OnStepStarted += OnStepStartedHandler;
        }
        else
        {
            if(SimpleImpactButton)
            {
                SimpleImpactButton.isEnabled = true;
            }
            if(StrongImpactButton)
            {
                StrongImpactButton.IsActiveted(true);
            }

            if(FientButton)
            {
                FientButton.IsActiveted(true);
            }

            if(DefenceButton)
            {
                DefenceButton.IsActiveted(true);
            }
        }

        if(SimpleImpactButton)
        {
            SimpleImpactButton.gameObject.SetActive(active);
        }
        if(StrongImpactButton)
        {
            StrongImpactButton.gameObject.SetActive(active);
        }
        
        if(FientButton)
        {
            FientButton.gameObject.SetActive(active);
        }

        if(DefenceButton)
        {
            DefenceButton.gameObject.SetActive(active);
        }

        if(SpellmpactButton)
        {
            SpellmpactButton.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// Reads the step's TSEGui scenario and, for each button element, applies its actions to the
    /// panel button whose Id matches. "Combo" targets the simple impact button, and any other
    /// unlisted Id changes nothing. A step without settings, screenplay or GUI scenario is ignored.
    /// </summary>
    void OnStepStartedHandler(TutorialStep step)
    {
        if(step.Settings != null && step.Settings.Get<TutorialScreenpaly>() != null)
        {
            TSEGui scenario = step.Settings.Get<TutorialScreenpaly>().Get<TSEGui>();
            if(scenario != null)
            {
                foreach(ITutorialGuiElemet element in scenario.Elemets)
                {
                    if(element.Type == TutorialGuiType.Button)
                    {
                        TSEGuiButton button = element as TSEGuiButton;
                        switch(button.Id)
                        {
						case "Combo":
                            if(SimpleImpactButton)
                            {
                                foreach(TutorialGuiActionType action in button.Actions)
                                {
                                    ReadTutorilaGuiAction(SimpleImpactButton, action);
                                }
                            }
                            break;
                        case "Strong":
                            if(StrongImpactButton)
                            {
                                foreach(TutorialGuiActionType action in button.Actions)
                                {
                                    ReadTutorilaGuiAction(StrongImpactButton, action);
                                }
                            }
                            break;
                        case "Fireball":
                            if(SpellmpactButton)
                            {
                                foreach(TutorialGuiActionType action in button.Actions)
                                {
                                    ReadTutorilaGuiAction(SpellmpactButton, action);
                                }
                            }
                            break;
                        case "Fient":
                            if(FientButton)
                            {
                                foreach(TutorialGuiActionType action in button.Actions)
                                {
                                    ReadTutorilaGuiAction(FientButton, action);
                                }
                            }
                            break;
                        case "Defence":
                            if(DefenceButton)
                            {
                                foreach(TutorialGuiActionType action in button.Actions)
                                {
                                    ReadTutorilaGuiAction(DefenceButton, action);
                                }
                            }
                            break;
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// The overload is chosen by the field's static type. For a plain UIButton, Disable and Enable
    /// toggle isEnabled and Show activates the GameObject; other action values are ignored.
    /// </summary>
    private void ReadTutorilaGuiAction(UIButton button, TutorialGuiActionType action)
    {
        if(!button)
        {
            return;
        }

        switch(action)
        {
        case TutorialGuiActionType.Disable:
            button.isEnabled = false;
            break;
        case TutorialGuiActionType.Enable:
            button.isEnabled = true;
            break;
        case TutorialGuiActionType.Show:
            button.gameObject.SetActive(true);
            break;
        }
    }

	/// <summary>
	/// Same mapping for SkillButton, whose enabled state goes through IsActiveted.
	/// </summary>
	private void ReadTutorilaGuiAction(SkillButton button, TutorialGuiActionType action)
	{
		if(!button)
		{
			return;
		}
		
		switch(action)
		{
		case TutorialGuiActionType.Disable:
			button.IsActiveted(false);
			break;
		case TutorialGuiActionType.Enable:
			button.IsActiveted(true);
			break;
		case TutorialGuiActionType.Show:
			button.gameObject.SetActive(true);
			break;
		}
	}

    /// <summary>
    /// Only Show is honoured here; Update rewrites this button's FillAmount each frame, and its
    /// setter decides the enabled state.
    /// </summary>
    void ReadTutorilaGuiAction(FireballButton button, TutorialGuiActionType action)
    {
        if(!button)
        {
            return;
        }

        switch(action)
        {
        case TutorialGuiActionType.Show:
            button.gameObject.SetActive(true);
            break;
        }
    }
    /// <summary>
    /// Detaches from tutorial "1" once it finishes, so no further step events from it reach the
    /// panel.
    /// </summary>
    void OnTutorialDoneHandler()
    {
        _tutorial.OnTutorialDone -= OnTutorialDoneHandler;
        _tutorial.OnStepStarted -= OnStepStartedHandler;
    }

    /// <summary>
    /// Removes the move and cooldown subscriptions made in SetFighter and clears the global access
    /// point.
    /// </summary>
    void OnDestroy()
    {
        I = null;
        if(_fighterMove != null)
        {
            _fighterMove.OnMoveFinish -= OnMoveFinishHandler;
        }

        if(_fighterDefence != null)
        {
            _fighterDefence.OnCoolDown -= OnCoolDownHandler;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // A battery of 0.4 gives the sprite a fill of 0.4 with the button disabled; only a battery
        // of exactly 1 enables it.
        if(SpellmpactButton && _fighterSpellImpact != null)
        {
            SpellmpactButton.FillAmount = _fighterSpellImpact.Battery;
        }
    }

    /// <summary>
    /// Вызов простой атаки.
    /// </summary>
    public void DoSimpleImpact()
    {
        Do(NewControlActionType.Simple);
    }

    private bool _isPressed = false;
    /// <summary>
    /// Receives both the press (true) and the release (false) of the defence button. While busy,
    /// Defence overwrites any buffered action. During MagicImpactPrepare, only the press state is
    /// stored.
    /// </summary>
    public void OnPress(bool value)
    {
        _isPressed = value;
        if(_fighter.IsBusy)
        {
            _commandBuffer = NewControlActionType.Defence;
            return;
        }

        if(_fighter.Action == ActionType.MagicImpactPrepare)
        {
            return;
        }

        CheckForPressedDefence();

    }

    /// <summary>
    /// A press calls Use and a release calls Unuse, and both then route through Do, so a release
    /// can also activate the defence component if Do's checks pass.
    /// </summary>
    void CheckForPressedDefence()
    {
        if(_fighterDefence != null)
        {
            if(_isPressed)
            {
                _fighterDefence.Use();
            }
            else
            {
                _fighterDefence.Unuse();
            }
        }

        DoDefence();
    }

    /// <summary>
    /// Вызов сильной атаки.
    /// </summary>
    public void DoStrongImpact()
    {
        Do(NewControlActionType.Strong);
    }

    /// <summary>
    /// Вызов фаербола.
    /// </summary>
    public void DoFireball()
    {
        Do(NewControlActionType.Fireball);
    }

    /// <summary>
    /// Вызов защиты.
    /// </summary>
    public void DoDefence()
    {
        Do(NewControlActionType.Defence);
    }

    /// <summary>
    /// Вызов финт.
    /// </summary>
    public void DoFient()
    {
        Do(NewControlActionType.Fient);
    }

    /// <summary>
    /// The gates run in order: magic-impact states end processing. Near an attacking opponent,
    /// feint, fireball and simple impacts are refused while strong and defence pass. Buffering or
    /// immediate execution comes last.
    /// </summary>
    void Do(NewControlActionType type)
    {
        if(_fighter.Action == ActionType.PreparedForMagicImpact || _fighter.Action.ToString().Contains("FireBallHit"))
        {
            return;
        }

        // A fighter without FighterMove skips the opponent proximity check.
        if(_fighterMove != null && _fighterMove.IsOpponentClose)
        {
            // Requires FighterOpponent on Root whenever FighterMove is present, since its Opponent
            // is read without a null check.
            if(type == NewControlActionType.Fient || type == NewControlActionType.Fireball || type == NewControlActionType.Simple)
            {
                if(ImpactsConfig.I.IsImpact(_fighterOpponent.Opponent.LastAction) || ImpactsConfig.I.IsImpact(_fighterOpponent.Opponent.Action))
                {
                    return;
                }
            }
        }

        // Only the first action requested while busy is buffered, and only for fighters with
        // FighterMove. If the slot is already full, the new action skips buffering and is tried
        // immediately below.
        if(_fighterMove != null && _fighter.IsBusy && _commandBuffer == NewControlActionType.None)
        {
            _commandBuffer = type;
        }
        else
        {
            // Runs the action when it is a feint, when the fighter is in NoAction or
            // AggregateDamage, or when a fireball or strong impact is requested during a hit
            // action. Example: during a hit, Strong runs but Simple is dropped.
            if(type == NewControlActionType.Fient || (
                _fighter != null && 
                (_fighter.Action == ActionType.AggregateDamage || _fighter.Action == ActionType.NoAction ||
                    // Либо без этих последствий получается нонсенс
                    (_fighter.Action != ActionType.PreparedForMagicImpact && ImpactsConfig.I.IsHit(_fighter.Action) && 
                        (type == NewControlActionType.Fireball || type == NewControlActionType.Strong)
                    )
                )
            ))
            {
                // Only strong and feint pass a button for the cooldown tween; defence relies on
                // OnCoolDownHandler, and fireball follows the battery in Update.
                switch(type)
                {
                case NewControlActionType.Simple:
                    ActivatedComponent<FighterSimpleImpact>();
                    break;
                case NewControlActionType.Strong:
                    ActivatedComponent<FighterStrongImpact>(StrongImpactButton);
                    break;
                case NewControlActionType.Fireball:
                    ActivatedComponent<FighterSpellImpact>();
                    break;
                case NewControlActionType.Defence:
                    ActivatedComponent<FighterDefence>();
                    break;
                case NewControlActionType.Fient:
                    ActivatedComponent<FighterFeint>(FientButton);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Does nothing if Root lacks T. The cooldown tween starts only if Active leaves IsActivated
    /// true, and its OnComplete calls Unlock when the button reaches 1, e.g. at 2 s for TimeLocked
    /// 2. CreateCommand and FireEvent run whether or not activation succeeded.
    /// </summary>
    private void ActivatedComponent<T>(SkillButton skillButton = null) where T : AbstractFighterActiveComponent
    {
        if(_fighter.Root.HasComponent<T>())
        {
            T component = _fighter.Root.GetComponent<T>();
            component.Active();
            if(skillButton != null && component.IsActivated)
            {
                skillButton.FillAmount = 0;
                HOTween.To(skillButton, component.TimeLocked, new TweenParms().Prop("FillAmount", 1).Ease(EaseType.Linear).OnComplete(component.Unlock));
            }
            component.CreateCommand();
            component.FireEvent();
        }
    }

    // Внутренний тип направления следующего действия.
    private enum NewControlActionType
    {
        None,
        Simple,
        Strong,
        Fireball,
        Defence,
        Fient
    }
}

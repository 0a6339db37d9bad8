/*
 * Sets up and runs a test fight. Start feeds text configs from Resources into their singletons,
 * then creates the command invoker and factory. Each Update first calls CreateFightersCore, which
 * does nothing until _Fighters holds two non-null fighters. It then builds, once, a
 * keyboard-driven KeyFacade for the first fighter and an AiInputKey for the second, registers both
 * with DistanceManager and gives EnvironmentManager a chain of analyzers. After that, Update
 * advances both controllers by the frame time, and each key the player's core reports is shown in
 * Label.
 */
using com.VelteRel.Extrapolator;
using System;
using UnityEngine;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using Talnorio;

/// <summary>
/// Test scene driver: loads combat configs, then runs a keyboard fighter against an AI.
/// </summary>
public class TestInputManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so any later instance that wakes overwrites it; it stays null until some
    /// instance has woken.
    /// </summary>
    public static TestInputManager I { get; private set; }

    private Extrapolator _timer;
    private Invoker _invoker;
    private ICommandFactory _commandFactory;

    public UILabel Label;
    /// <summary>
    /// Not filled in this class; the fight does not start until it is. Index 0 gets keyboard
    /// control and index 1 the AI, so order matters.
    /// </summary>
    public IFighter[] _Fighters;
    public FighterView FighterView;
    public FighterView FighterViewOpponet;
    /// <summary>
    /// This field and _ai are created in the same block, so both are set or both are null.
    /// </summary>
    private KeyFacade _fighterKeyCore;
	private AiInputKey _ai;

    private void Awake()
    {
        I = this;
    }


    private void Start()
    {
        // The debugger is registered and then turned off, so debug output stays off in this scene.
        DebugManager.SetDebuger(new UDebuger());
        DebugManager.Enable(false);
        TextAsset text;
        // Each config must exist under Resources; a missing asset leaves text null and stops
        // Start.
        text = (TextAsset)Resources.Load("Configurations/SequenceKeys", typeof(TextAsset));
		SequenceKeysConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/Combos", typeof(TextAsset));
        CombosConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/ActionAnimationRelations", typeof(TextAsset));
        ActionAnimationRelationsConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/Damages", typeof(TextAsset));
        DamagesConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/Keys", typeof(TextAsset));
        KeysConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/Impacts", typeof(TextAsset));
        ImpactsConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/ActionDuration", typeof(TextAsset));
        ActionDurationConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/KeysCoefficient", typeof(TextAsset));
        KeysProbabilityManager.I.Coefficients.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/StateActionsRelations", typeof(TextAsset));
        StateActionRelationsConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/ComboCharacterRelations", typeof(TextAsset));
        ComboCharactersRelationsConfig.I.Read(text.text);

        text = (TextAsset)Resources.Load("Configurations/AnimationsWithOffsetBackward", typeof(TextAsset));
        AnimationsWithOffsetBackward.I.Read(text.text);

        // Sample lookups; the results are not used.
        var anim = ActionAnimationRelationsConfig.I.GetAnimation(ActionType.takeDamageH1R,(dependence) =>
        {
            if (dependence.Type == ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceType.Combo)
            {
                var comboDependence = dependence as ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromCombo;
                if (comboDependence.ComboId == "combo7" && comboDependence.ComboElementIndex == 4 && comboDependence.Character == CharacterType.Cummah)
                {
                    return true;
                }
            }
            return false;
        });

        anim = ActionAnimationRelationsConfig.I.GetAnimation(ActionType.attackbyEarthstorm1, (dependence) =>
        {
            if (dependence.Type == ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceType.Opponent)
            {
                var opponentDependence = dependence as ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromOpponent;
                if (opponentDependence.Opponent == CharacterType.Lagomir)
                {
                    return true;
                }
            }
            return false;
        });

        // The factory must exist before CreateFightersCore passes it to both controllers. Unity
        // runs Start before the first Update, so it does.
        _invoker = new Invoker();
        _commandFactory = new CommandFactory();
    }


    /// <summary>
    /// Called every frame until both fighters are present; the null checks make it run only once.
    /// </summary>
    private void CreateFightersCore()
    {

        // Needs at least two fighters; a shorter array throws.
        if (_Fighters == null || _Fighters[0] == null || _Fighters[1] == null)
            return;
        // Checking both for null keeps this block from running a second time, which would add
        // another OnKey handler and replace the running controllers.
        if (_fighterKeyCore == null && _ai == null)
        {
            // Only keys of type Simple are bound, taken from KeysConfig, which Start must already
            // have read.
            IKeyController controller = new InputKeyController(KeysConfig.I.GetKeys(KeyData.KeyType.Simple));

            // Adding OnKeyHandler right after construction means every key the core reports
            // reaches Label. The handler is never removed, so it lives as long as the core.
            _fighterKeyCore = new KeyFacade(_Fighters[0], controller, _commandFactory, false);
            _fighterKeyCore.OnKey += OnKeyHandler;

			_ai = new AiInputKey (_Fighters [1], 0, _commandFactory);

            // Both fighters go to DistanceManager before the analyzers are built, in the same
            // order as their controllers.
            DistanceManager.I.SetFighters(_Fighters[0],_Fighters[1]);
           // Each analyzer wraps the previous one; HealthAnalyzer is the outermost.
           IEnvironmentAnalyzer analyzer = new EnvironmentAnalyzerCore();
           analyzer = new DistanceAnalyzer(analyzer);
           analyzer = new MotionAnalyzer(analyzer);
           analyzer = new DefenceAnalyzer(analyzer);
           analyzer = new BreakerAnalyzer(analyzer);
           analyzer = new FireballAnalyzer(analyzer);
           analyzer = new RateAnalyzer(analyzer);
           analyzer = new HealthAnalyzer(analyzer);
           EnvironmentManager.I.Init(analyzer);

        }
    }

    /// <summary>
    /// Shows the id of each reported key; with no Label assigned, it does nothing.
    /// </summary>
    private void OnKeyHandler(IKey key)
    {
        if (Label)
        {
            Label.text = key.Data.Id;
        }
    }

    private void Update()
    {
        // Runs before the controller updates, so on the frame the fighters appear, the new
        // controllers also update.
        CreateFightersCore();

        if (_fighterKeyCore != null)
        {
            // Update with the frame time, then Check for a finished key.
            _fighterKeyCore.Update(Time.deltaTime);
                _fighterKeyCore.Check();
        }

        // Unlike the player's core, the AI only gets Update, with no Check call.
        if (_ai != null)
        {
            _ai.Update(Time.deltaTime);
        }
    
    }
}

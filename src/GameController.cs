/*
 * Sets up and drives one fight scene according to the static game mode. GameController is the
 * scene component: in Awake it builds a mode-specific argument object around the scene's fighter
 * views, then forwards Unity's Start, Update and OnDestroy calls and outgoing commands to it, and
 * runs each fighter's queued command every FixedUpdate. GameControllerArg wraps a controller it is
 * given. The other argument classes stack game-data decorators and event-handler decorators, then
 * fill a fixed-size array of lifecycle steps in the order the fight runs, from setup through
 * battle to results and end of game. The online and local modes use a client controller with a
 * network parser; the single, training and test pipelines use a single-player controller and can
 * force a win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel;
using com.VelteRel.Debug;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Handlers;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Steps;
using com.VelteRel.Utils;
using com.VelteRel.Net.Parse;
using com.VelteRel.BattleServer.Model.Events;
using UnityEngine;


/// <summary>
/// Controls the game at all Scenes start this component on the scene
/// </summary>
public class GameController : HasParameter
{
    /// <summary>
    /// Read in Awake to pick the argument type and on every Update to decide whether the timer
    /// manager advances, so it must be set before the scene's Awake runs. Being static, it outlives
    /// the scene.
    /// </summary>
    public static GameMode Mode;

    /// <summary>
    /// Typed view over the base class's parameter. The getter casts, so anything assigned to the
    /// base that does not implement IGameControllerArg throws InvalidCastException on read; null
    /// reads back as null.
    /// </summary>
    public IGameControllerArg Parameter
    {
        get { return (IGameControllerArg) base.Parameter; }
        set { base.Parameter = value; }
    }

    /// <summary>
    /// Assigned in Awake to the most recently awakened instance. The setter is private, so only
    /// this class changes it.
    /// </summary>
    public static GameController I { get; private set; }

    /// <summary>
    /// The fighter views in the scene. They are passed to the argument objects and to their steps
    /// and handlers. SendCommand reads entries 0 and 1, so the list needs at least two.
    /// </summary>
    public List<FighterView> FighterViews;

    public CharacterType OponentCharacterType
    {
        get
        {
            // Matches the view whose Parameter id differs from the local profile id. Views with no
            // Parameter yet are skipped rather than dereferenced.
            var fighter = FighterViews.Find(c =>
                                            (c.Parameter != null) && (c.Parameter.Id != Game.Profile.Data.Id));
            // Unity's implicit bool on the view is false both for null and for a destroyed object,
            // so either case gives CharacterType.None.
            if (fighter)
                return fighter.CharacterType;
            return CharacterType.None;
        }
    }

    /// <summary>
    /// Finds the first view whose Parameter id equals the local profile id. The Unity bool test
    /// turns a destroyed view into a plain null, so callers can rely on an ordinary null check.
    /// </summary>
    public FighterView GetMyFighter
    {
        get
        {
            var ss = FighterViews.Find(c => c.Parameter != null && c.Parameter.Id == Game.Profile.Data.Id);
            if (ss)
            {
                return ss;
            }
            return null;
        }
    }

    /// <summary>
    /// Uses the same predicate as OponentCharacterType, so in a two-fighter scene it returns the
    /// opponent's view. With more views, the first non-local one in list order wins.
    /// </summary>
    public FighterView GetEnemyFighter
    {
        get
        {
            var ss =
                FighterViews.Find(c => c.Parameter != null && c.Parameter.Id != Game.Profile.Data.Id);
            if (ss)
            {
                return ss;
            }
            return null;
        }
    }

    /// <summary>
    /// Runs before Start, so the argument object exists by the time Start calls StartGame. A mode
    /// with no case in the switch leaves Parameter as whatever the base class holds.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        I = this;

        DebugManager.SetDebuger(new UDebuger());

        // Modes that share a pipeline share a value (Ladder is Single, PvPAsynch is Asynchronpvp, ...).
        switch (Mode)
        {
            case GameMode.Test:
                // Test mode gets its own fighter creation, fighter view setup and battle result
                // steps.
                Parameter = new TestNewInputSystemGameControllerArg(FighterViews);
                break;
            case GameMode.Training:
            // Training and Single both get the new-input pipeline, with the key core step and
            // SingleBattleStep.
            case GameMode.Single:
                Parameter = new NewInputSystemGameControllerArg(FighterViews);
                break;
            case GameMode.Multyplayer:
                Parameter = new MultiplayerGameControllerArg(FighterViews);
                break;
            case GameMode.Tutorial:
                Parameter = new TutorialControllerArg(FighterViews);
                break;
            case GameMode.Asynchronpvp:
                Parameter = new AsynchronPvPControllerArg(FighterViews);
                break;
            case GameMode.Local:
                Parameter = new LocalMultiplayerGameControllerArg(FighterViews);
                break;
        }

    }


    /// <summary>
    /// Called once by Unity after every component's Awake; it hands control to the argument's
    /// lifecycle steps.
    /// </summary>
    void Start()
    {
        Parameter.StartGame();
    }

    void Update()
    {
        // Frame time in seconds is passed to the controller once per rendered frame, independently
        // of FixedUpdate.
        Parameter.Update(Time.deltaTime);
        // The timer manager is advanced only in modes not listed here, which among the handled
        // modes means Multyplayer and Local. The other modes drive timing through Parameter.Update
        // alone.
        if (Mode != GameMode.Single && Mode != GameMode.Training && Mode != GameMode.Tutorial && Mode != GameMode.Asynchronpvp && Mode != GameMode.Test)
        {
            TimerManager.UpdateTime(Time.deltaTime);
        }
    }

    /// <summary>
    /// Runs each fighter's command at the physics rate rather than per rendered frame. Views that
    /// have no Parameter yet are skipped rather than dereferenced.
    /// </summary>
    void FixedUpdate()
    {
        foreach (var fighterView in FighterViews)
            if (fighterView.Parameter != null)
                fighterView.Parameter.ExecuteCommand();
    }

    /// <summary>
    /// Unsubscribes the combo buffer singleton first, then lets the argument destroy its fighters.
    /// Both calls are null-checked, so teardown still runs when no argument was built.
    /// </summary>
    void OnDestroy()
    {
        if (BufferCombo.I != null)
        {
            BufferCombo.I.Unsubscribe();
        }

        if (Parameter != null)
        {
            Parameter.Destroy();
        }
    }

    /// <summary>
    /// Sending command to server
    /// </summary>
    /// <param name="id">id of player</param>
    /// <param name="command">sending command</param>
    public void SendCommand(string id, com.VelteRel.Games.TribalFight.Commands.CommandOld command)
    {
        // Callers may pass a command with no attribute map; one is created here so the distance
        // can be stored.
        if (command.Attributes == null)
        {
            command.Attributes = new Dictionary<string, object>();
        }

        // The Unity bool tests skip the distance when either of the first two views is missing or
        // destroyed, and the command is still sent without it.
        if (FighterViews[0] && FighterViews[1])
        {
            // Distance in world units between the two view transforms. For example, views at
            // (0,0,0) and (3,4,0) give 5.
            var dis = Vector3.Distance(FighterViews[0].transform.position, FighterViews[1].transform.position);
            // Dictionary.Add throws on a key that is already present, so an existing distance is
            // overwritten through the indexer instead. The key is the enum member's name as a
            // string.
            if (command.Attributes.ContainsKey(AttributesType.F_Distance.ToString()))
                command.Attributes[AttributesType.F_Distance.ToString()] = dis;
            else
                command.Attributes.Add(AttributesType.F_Distance.ToString(), dis);
        }

        // The argument wraps the command in a CommandEvent for its controller.
        Parameter.SendCommand(id, command);
    }

    /// <summary>
    /// Call after finish round
    /// </summary>
    public void FinishRound()
    {
        // Each argument class here turns this into a RoundFinishedEvent sent to its controller.
        Parameter.FinishRound();
    }

    public void ForcedVictory()
    {
        // Does nothing in GameControllerArg or in the online and local arguments. The single,
        // new-input and test arguments send a WinEvent carrying the local profile id.
        Parameter.ForcedVictory();
    }

    /// <summary>
    /// Gets character by type
    /// </summary>
    /// <param name="ct">type</param>
    /// <returns>instance character grom scene</returns>
    public FighterView GetFighter(CharacterType ct)
    {
        // Returns the first view with that character type, so if both fighters share a type the
        // second cannot be reached this way. No match, or a destroyed match, gives null.
        var fighter = FighterViews.Find(c => c.CharacterType == ct);
        if (fighter)
            return fighter;
        return null;
    }
}

/// <summary>
/// Thin adapter over a controller built elsewhere and passed in. It forwards start, update and
/// events, while Destroy and ForcedVictory do nothing.
/// </summary>
public class GameControllerArg : IGameControllerArg, IParameter
{
    private readonly BSGameController _gameController;

    public GameControllerArg(BSGameController gameController)
    {
        _gameController = gameController;
    }

    public void StartGame()
    {
        _gameController.StartGame();
    }

    public void Destroy()
    {

    }

    public void Update(float value)
    {
        _gameController.Update(value);
    }

    public void SendCommand(string id, com.VelteRel.Games.TribalFight.Commands.CommandOld command)
    {
        // Commands reach the controller as events tagged with the player id, not as a direct call.
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound()
    {
        _gameController.SendEvent(new RoundFinishedEvent());
    }

    public void ForcedVictory()
    {

    }
}

/// <summary>
/// Online client pipeline. It connects to a server, waits for the server to create players and
/// start the battle, then requests the web battle result and runs an award step before showing
/// results. The client controller gets a GameParser built on a NetSerializer.
/// </summary>
public class MultiplayerGameControllerArg : IGameControllerArg, IParameter
{
    private readonly BSClientController _gameController;

    public MultiplayerGameControllerArg(List<FighterView> fighterViews)
    {
        // Each data object wraps the one before, so the final value is the outermost decorator
        // over the players, command queue, referee and fighting data. Every step receives this
        // same outer object.
        IGameData data = new Players();
        data = new com.VelteRel.Games.TribalFight.Commands.CommandQueueData(data);
        data = new RefereeData(data);
        data = new FightingData(data);

        // The handler chain is built the same way: the last handler created is the outermost and
        // is the one the controller receives.
        IGameEventHandler handler = new CreateFightersHandler();
        handler = new ActionEventHandler(handler, fighterViews);
        handler = new BeginigBattleHandler(handler);
        handler = new FinishBattleHandler(handler);
        handler = new ActionsEventHandler(handler, fighterViews);
        handler = new RoundEventHandler(handler);
        handler = new RoundPauseEventHandler(handler);
        handler = new BonusImpactStartEventHandler(handler);

        // The size must equal the number of AddStep calls below, here 17. One extra call would
        // throw IndexOutOfRangeException; one fewer would leave a null last slot.
        IGameStep[] steps = new IGameStep[17];
        // The array is handed over before it is filled because the final step, EndGameStep, needs
        // the controller itself.
        _gameController = new BSClientController(data, handler, steps, new GameParser(new NetSerializer()));

        // Starts at -1 because AddStep increments before storing, so the first step lands in slot
        // 0.
        int index = -1;
        // Every pipeline in this file starts with InitGameForClientStep and ends with
        // ShowWindowOfBattleResultStep followed by EndGameStep.
        AddStep(ref index, ref steps, new InitGameForClientStep(data));
        AddStep(ref index, ref steps, new ConnectToServerStep(data));
        AddStep(ref index, ref steps, new ReportToServerThatIsConnectedStep(data));
        AddStep(ref index, ref steps, new WaitingForServerCreatePlayersStep(data));
        // Fighter views are set up only after the server has created the players.
        AddStep(ref index, ref steps, new InitFighterViewsStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitCameraStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitRageStep(data));
        AddStep(ref index, ref steps, new InitInputHandlerStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitFightingScreenStep(data));
        AddStep(ref index, ref steps, new PrefightingStep(data));
        AddStep(ref index, ref steps, new ReportToServerThanIsReadyToFightStep(data));
        AddStep(ref index, ref steps, new WaitingForServerStartBattle(data));
        AddStep(ref index, ref steps, new WaitingForServerReportAboutFinishBattleStep(data));
        AddStep(ref index, ref steps, new RequestAndWaitingForWebBattleResultStep(data));
        AddStep(ref index, ref steps, new AwardStep(data));
        AddStep(ref index, ref steps, new ShowWindowOfBattleResultStep(data));
        AddStep(ref index, ref steps, new EndGameStep(data, _gameController));
    }

    public void Destroy()
    {
        // GetData with Players looks up the players object inside the data decorator chain. Each
        // non-null fighter is destroyed when GameController.OnDestroy calls this method.
        IFighter[] fs = _gameController.GetData<Players>().ToArray<IFighter>();
        if (fs != null)
            foreach (var fighter in fs)
                if (fighter != null)
                    fighter.Destroy();
    }

    /// <summary>
    /// Increments, then stores, so the array keeps the steps in the order of the calls.
    /// </summary>
    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void StartGame()
    {
        _gameController.StartGame();
    }

    public void Update(float value)
    {
        _gameController.Update(value);
    }

    public void SendCommand(string id, com.VelteRel.Games.TribalFight.Commands.CommandOld command)
    {
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound()
    {
        _gameController.SendEvent(new RoundFinishedEvent());
    }


    public void ForcedVictory()
    {

    }
}

/// <summary>
/// Offline pipeline using the older command queue. Fighters are created locally, BattleStep runs
/// the fight, and the result is built locally rather than fetched. Its handler chain adds
/// round-finished and win handlers that the online and local chains lack.
/// </summary>
public class SingleGameControllerArg : IGameControllerArg, IParameter
{
    private readonly BSSingleController _gameController;

    public SingleGameControllerArg(List<FighterView> fighterViews)
    {
        IGameData data = new Players();
        data = new com.VelteRel.Games.TribalFight.Commands.CommandQueueData(data);
        data = new RefereeData(data);

        IGameEventHandler handler = new CommandEventHandler();
        handler = new ActionEventHandler(handler, fighterViews);
        handler = new FinishBattleHandler(handler);
        handler = new ActionsEventHandler(handler, fighterViews);
        handler = new RoundEventHandler(handler);
        handler = new RoundPauseEventHandler(handler);
        handler = new BonusImpactStartEventHandler(handler);
        handler = new RoundFinishedEventHandler(handler);
        handler = new WinEventHandler(handler);

        // 13 slots for the 13 AddStep calls below.
        IGameStep[] steps = new IGameStep[13];
        _gameController = new BSSingleController(data, handler, steps);

        int index = -1;
        AddStep(ref index, ref steps, new InitGameForClientStep(data));
        AddStep(ref index, ref steps, new Assets.VelteRel.TribalFight.Scripts.Steps.Single.CreateFightersStep(data));
        AddStep(ref index, ref steps, new InitInputEventQueueStep(data));
        AddStep(ref index, ref steps, new InitFighterViewsStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitRageStep(data));
        AddStep(ref index, ref steps, new InitCameraStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitInputHandlerStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitFightingScreenStep(data));
        AddStep(ref index, ref steps, new PrefightingStep(data));
        AddStep(ref index, ref steps, new com.VelteRel.Games.TribalFight.Steps.BattleStep(data));
        AddStep(ref index, ref steps, new CreateBattleResultStep(data));
        AddStep(ref index, ref steps, new ShowWindowOfBattleResultStep(data));
        AddStep(ref index, ref steps, new EndGameStep(data, _gameController));
    }

    public void Destroy()
    {
        IFighter[] fs = _gameController.GetData<Players>().ToArray<IFighter>();
        if (fs != null)
            foreach (var fighter in fs)
                if (fighter != null)
                    fighter.Destroy();
    }

    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void StartGame()
    {
        _gameController.StartGame();
    }

    public void Update(float value)
    {
        _gameController.Update(value);
    }

    public void SendCommand(string id, com.VelteRel.Games.TribalFight.Commands.CommandOld command)
    {
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound()
    {
        _gameController.SendEvent(new RoundFinishedEvent());
    }

    public void ForcedVictory()
    {
        // Forces a win by sending a WinEvent for the local profile id through the same handler
        // chain that handles normal wins.
        _gameController.SendEvent(new WinEvent(Game.Profile.Data.Id));
    }
}

/// <summary>
/// Uses the same client controller and parser as the online mode, but connects to a local server,
/// has no command queue data, and builds the battle result locally with no web result or award
/// step. Here PrefightingStep runs after the server starts the battle rather than before the ready
/// report.
/// </summary>
public class LocalMultiplayerGameControllerArg : IGameControllerArg, IParameter
{
    private readonly BSClientController _gameController;

    public LocalMultiplayerGameControllerArg(List<FighterView> fighterViews)
    {
        IGameData data = new Players();
        data = new RefereeData(data);

        IGameEventHandler handler = new CreateFightersHandler();
        handler = new ActionEventHandler(handler, fighterViews);
        handler = new BeginigBattleHandler(handler);
        handler = new FinishBattleHandler(handler);
        handler = new ActionsEventHandler(handler, fighterViews);
        handler = new RoundEventHandler(handler);
        handler = new RoundPauseEventHandler(handler);
        handler = new BonusImpactStartEventHandler(handler);

        // 16 slots, matching the 16 steps below.
        IGameStep[] steps = new IGameStep[16];
        _gameController = new BSClientController(data, handler, steps, new GameParser(new NetSerializer()));

        int index = -1;
        AddStep(ref index, ref steps, new InitGameForClientStep(data));
        AddStep(ref index, ref steps, new ConnectToLocalServerStep(data));
        AddStep(ref index, ref steps, new ReportToServerThatIsConnectedStep(data));
        AddStep(ref index, ref steps, new WaitingForServerCreatePlayersStep(data));
        AddStep(ref index, ref steps, new InitFighterViewsStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitCameraStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitRageStep(data));
        AddStep(ref index, ref steps, new InitInputHandlerStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitFightingScreenStep(data));
        AddStep(ref index, ref steps, new ReportToServerThanIsReadyToFightStep(data));
        AddStep(ref index, ref steps, new WaitingForServerStartBattle(data));
        AddStep(ref index, ref steps, new PrefightingStep(data));
        AddStep(ref index, ref steps, new WaitingForServerReportAboutFinishBattleStep(data));
        AddStep(ref index, ref steps, new CreateBattleResultStep(data));
        AddStep(ref index, ref steps, new ShowWindowOfBattleResultStep(data));
        AddStep(ref index, ref steps, new EndGameStep(data, _gameController));
    }

    public void Destroy()
    {
        IFighter[] fs = _gameController.GetData<Players>().ToArray<IFighter>();
        if (fs != null)
            foreach (var fighter in fs)
                if (fighter != null)
                    fighter.Destroy();
    }

    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void StartGame()
    {
        _gameController.StartGame();
    }

    public void Update(float value)
    {
        _gameController.Update(value);
    }

    public void SendCommand(string id, com.VelteRel.Games.TribalFight.Commands.CommandOld command)
    {
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound()
    {
        _gameController.SendEvent(new RoundFinishedEvent());
    }

    public void ForcedVictory()
    {

    }

}

/// <summary>
/// Used for both Training and Single modes. It uses the NC command queue and NC command handler and
/// adds key core data. InitKeyCoreStep runs right after the fighters are created, and
/// SingleBattleStep, which also receives the fighter views, runs the fight.
/// </summary>
public class NewInputSystemGameControllerArg : IGameControllerArg, IParameter
{
    private readonly BSSingleController _gameController;

    public NewInputSystemGameControllerArg(List<FighterView> fighterViews)
    {

        IGameData data = new Players();
        data = new com.VelteRel.Games.TribalFight.Commands.NCCommandQueueData(data);
        data = new RefereeData(data);
        // Key core data is the outermost decorator, wrapping the referee, NC command queue and
        // players data.
        data = new KeyCoreData(data);


        IGameEventHandler handler = new com.VelteRel.Games.TribalFight.Handlers.NCCommandEventHandler();
        handler = new ActionEventHandler(handler, fighterViews);
        handler = new FinishBattleHandler(handler);
        handler = new ActionsEventHandler(handler, fighterViews);
        handler = new RoundEventHandler(handler);
        handler = new RoundPauseEventHandler(handler);
        handler = new BonusImpactStartEventHandler(handler);
        handler = new RoundFinishedEventHandler(handler);
        handler = new WinEventHandler(handler);

        // 14 slots, one more than the other offline pipelines because of the key core step.
        IGameStep[] steps = new IGameStep[14];
        _gameController = new BSSingleController(data, handler, steps);

        int index = -1;
        AddStep(ref index, ref steps, new InitGameForClientStep(data));
        AddStep(ref index, ref steps, new Assets.VelteRel.TribalFight.Scripts.Steps.NewInputSystem.CreateFightersStep(data));
        AddStep(ref index, ref steps, new InitKeyCoreStep(data));
        AddStep(ref index, ref steps, new InitInputEventQueueStep(data));
        AddStep(ref index, ref steps, new InitFighterViewsStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitRageStep(data));
        AddStep(ref index, ref steps, new InitCameraStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitInputHandlerStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitFightingScreenStep(data));
        AddStep(ref index, ref steps, new PrefightingStep(data));
        AddStep(ref index, ref steps, new SingleBattleStep(data, fighterViews));
        AddStep(ref index, ref steps, new CreateBattleResultStep(data));
        AddStep(ref index, ref steps, new ShowWindowOfBattleResultStep(data));
        AddStep(ref index, ref steps, new EndGameStep(data, _gameController));
    }

    public void Destroy()
    {
        IFighter[] fs = _gameController.GetData<Players>().ToArray<IFighter>();
        if (fs != null)
            foreach (var fighter in fs)
                if (fighter != null)
                    fighter.Destroy();
    }


    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void StartGame()
    {
        _gameController.StartGame();
    }

    public void Update(float value)
    {
        _gameController.Update(value);
    }

    public void SendCommand(string id, com.VelteRel.Games.TribalFight.Commands.CommandOld command)
    {
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound()
    {
        _gameController.SendEvent(new RoundFinishedEvent());
    }

    public void ForcedVictory()
    {
        _gameController.SendEvent(new WinEvent(Game.Profile.Data.Id));
    }
}

/// <summary>
/// Uses the same data and handler chain as the new-input pipeline, but without key core data or its
/// step. It substitutes test versions of fighter creation, fighter view setup and battle result.
/// </summary>
public class TestNewInputSystemGameControllerArg : IGameControllerArg, IParameter
{
    private readonly BSSingleController _gameController;

    public TestNewInputSystemGameControllerArg(List<FighterView> fighterViews)
    {

        IGameData data = new Players();
        data = new com.VelteRel.Games.TribalFight.Commands.NCCommandQueueData(data);
        data = new RefereeData(data);


        IGameEventHandler handler = new com.VelteRel.Games.TribalFight.Handlers.NCCommandEventHandler();
        handler = new ActionEventHandler(handler, fighterViews);
        handler = new FinishBattleHandler(handler);
        handler = new ActionsEventHandler(handler, fighterViews);
        handler = new RoundEventHandler(handler);
        handler = new RoundPauseEventHandler(handler);
        handler = new BonusImpactStartEventHandler(handler);
        handler = new RoundFinishedEventHandler(handler);
        handler = new WinEventHandler(handler);

        // 13 slots for the 13 steps below.
        IGameStep[] steps = new IGameStep[13];
        _gameController = new BSSingleController(data, handler, steps);

        int index = -1;
        AddStep(ref index, ref steps, new InitGameForClientStep(data));
        AddStep(ref index, ref steps, new Assets.VelteRel.TribalFight.Scripts.Steps.Test.TestCreateFightersStep(data));
        AddStep(ref index, ref steps, new InitInputEventQueueStep(data));
        AddStep(ref index, ref steps, new TestInitFighterViewsStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitRageStep(data));
        AddStep(ref index, ref steps, new InitCameraStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitInputHandlerStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitFightingScreenStep(data));
        AddStep(ref index, ref steps, new PrefightingStep(data));
        AddStep(ref index, ref steps, new SingleBattleStep(data, fighterViews));
        AddStep(ref index, ref steps, new TestBattleResultStep(data));
        AddStep(ref index, ref steps, new ShowWindowOfBattleResultStep(data));
        AddStep(ref index, ref steps, new EndGameStep(data, _gameController));
    }

    public void Destroy()
    {
        IFighter[] fs = _gameController.GetData<Players>().ToArray<IFighter>();
        if (fs != null)
            foreach (var fighter in fs)
                if (fighter != null)
                    fighter.Destroy();
    }


    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep)
    {
        index++;
        steps[index] = gameStep;
    }

    public void StartGame()
    {
        _gameController.StartGame();
    }

    public void Update(float value)
    {
        _gameController.Update(value);
    }

    public void SendCommand(string id, com.VelteRel.Games.TribalFight.Commands.CommandOld command)
    {
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound()
    {
        _gameController.SendEvent(new RoundFinishedEvent());
    }

    public void ForcedVictory()
    {
        // Sends a WinEvent for the local profile id, so a test fight can be ended on demand as a
        // local win.
        _gameController.SendEvent(new WinEvent(Game.Profile.Data.Id));
    }
}

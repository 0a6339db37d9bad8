/*
 * Builds and drives a single-battle game controller for asynchronous PvP. The constructor starts
 * the async PvP manager, then wraps the game data and the event handler in chains of decorators
 * and fills a fixed list of steps that runs from client setup through fighting to the result
 * window and the end of the game. The public methods forward to that controller. SendCommand,
 * FinishRound and ForcedVictory turn calls into command, round-finished and win events, and
 * Destroy tears down the fighters held in the Players data.
 */
using System.Linq;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Handlers;
using com.VelteRel.Games.TribalFight.Steps;
using Assets.VelteRel.TribalFight.Scripts.Steps.NewInputSystem;
using com.VelteRel.Games.TribalFight;

public class AsynchronPvPControllerArg : IGameControllerArg, IParameter
{
    private readonly BSSingleController _gameController;

    public AsynchronPvPControllerArg(System.Collections.Generic.List<FighterView> fighterViews)
    {
        AsynchPvPManager.I.Start();

        // Each wrapper takes the previous object, so Players is the innermost data and KeyCoreData
        // is the outermost object that all steps receive.
        var data = (IGameData)new Players();
        data = new NCCommandQueueData(data);
        data = new RefereeData(data);
        data = new KeyCoreData(data);

        // Same wrapping pattern: NCCommandEventHandler is innermost and WinEventHandler outermost,
        // and this outermost handler goes to the controller.
        IGameEventHandler eventHandler = new NCCommandEventHandler();
        eventHandler = new ActionEventHandler(eventHandler, fighterViews);
        eventHandler = new FinishBattleHandler(eventHandler);
        eventHandler = new ActionsEventHandler(eventHandler, fighterViews);
        eventHandler = new RoundEventHandler(eventHandler);
        eventHandler = new RoundPauseEventHandler(eventHandler);
        eventHandler = new BonusImpactStartEventHandler(eventHandler);
        eventHandler = new RoundFinishedEventHandler(eventHandler);
        eventHandler = new WinEventHandler(eventHandler);


        // The size must equal the number of AddStep calls below (14); a fifth-teenth call would
        // throw IndexOutOfRangeException. The array is created before the controller but filled
        // after it, because the last step needs the controller itself.
        var steps = new IGameStep[14];
        _gameController = new BSSingleController(data, eventHandler, steps);
        // Starts at -1 because AddStep increments before writing, so the first step lands in slot
        // 0.
        int index = -1;

        AddStep(ref index, ref steps, new InitGameForClientStep(data));
        AddStep(ref index, ref steps, new AsynPvPCreateFightersStep(data));
        AddStep(ref index, ref steps, new InitKeyCoreStep(data));
        AddStep(ref index, ref steps, new InitInputEventQueueStep(data));
        AddStep(ref index, ref steps, new InitFighterViewsStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitRageStep(data));
        AddStep(ref index, ref steps, new InitCameraStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitInputHandlerStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitFightingScreenStep(data));
        AddStep(ref index, ref steps, new PrefightingStep(data));
        AddStep(ref index, ref steps, new SingleBattleStep(data, fighterViews));
        AddStep(ref index, ref steps, new CreateAsynPvPBattleResultStep(data));
        AddStep(ref index, ref steps, new ShowWindowOfBattleResultStep(data));
        AddStep(ref index, ref steps, new EndGameStep(data, _gameController));
    }

    public void Destroy()
    {
        // Only the fighters in the Players data are destroyed, and null entries are skipped.
        var fighters = _gameController.GetData<Players>().ToArray<IFighter>();

        if (fighters != null)
        {
            foreach (var fighter in fighters)
            {
                if (fighter != null)
                {
                    fighter.Destroy();
                }
            }
        }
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

    /// <summary>
    /// The id and the command travel together in one CommandEvent, so the handler chain can tell
    /// which player sent it.
    /// </summary>
    public void SendCommand(string id, CommandOld command)
    {
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound()
    {
        _gameController.SendEvent(new RoundFinishedEvent());
    }

    public void ForcedVictory()
    {
        // The local profile id is sent as the winner.
        _gameController.SendEvent(new WinEvent(Game.Profile.Data.Id));
    }
}

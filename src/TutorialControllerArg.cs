/*
 * Assembles a single-player tutorial battle by layering game-data wrappers, chaining event
 * handlers and filling a fixed list of fifteen steps run by a BSSingleController. After
 * construction, StartGame and Update drive the controller. SendCommand, FinishRound and
 * ForcedVictory inject events, and Destroy tears down the fighters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Handlers;
using com.VelteRel.Games.TribalFight.Steps;
using com.VelteRel.Games.TribalFight;

public class TutorialControllerArg : IGameControllerArg, IParameter {
    private readonly BSSingleController _gameController;

    public TutorialControllerArg(List<FighterView> fighterViews) {
        // Each data layer wraps the previous one, so KeyCoreData ends up outermost.
        IGameData data = new Players();
        data = new NCCommandQueueData(data);
        data = new RefereeData(data);
        data = new KeyCoreData(data);

        // Handlers wrap in the order listed, which leaves WinEventHandler as the outermost of the
        // chain.
        IGameEventHandler handler = new NCCommandEventHandler();
        handler = new ActionEventHandler(handler, fighterViews);
        handler = new FinishBattleHandler(handler);
        handler = new ActionsEventHandler(handler, fighterViews);
        handler = new RoundEventHandler(handler);
        handler = new RoundPauseEventHandler(handler);
        handler = new BonusImpactStartEventHandler(handler);
        handler = new RoundFinishedEventHandler(handler);
        handler = new WinEventHandler(handler);

        // The array size must match the fifteen AddStep calls; a sixteenth call would throw
        // IndexOutOfRangeException.
        IGameStep[] steps = new IGameStep[15];
        // The controller is built before the steps because EndGameStep needs it. The steps are
        // then written into this same array object, since an array is passed by reference.
        _gameController = new BSSingleController(data, handler, steps);
        // Starting at -1 lets AddStep's pre-increment place the first step at index 0.
        int index = -1;
        AddStep(ref index, ref steps, new InitGameForClientStep(data));
        AddStep(ref index, ref steps, new TutorailCreateFightersStep(data));
        AddStep(ref index, ref steps, new TutorialInitKeyCoreStep(data));
        AddStep(ref index, ref steps, new InitInputEventQueueStep(data));
        AddStep(ref index, ref steps, new InitFighterViewsStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitRageStep(data));
        AddStep(ref index, ref steps, new InitCameraStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitInputHandlerStep(data, fighterViews));
        AddStep(ref index, ref steps, new InitFightingScreenStep(data));
        AddStep(ref index, ref steps, new PrefightingStep(data));
        AddStep(ref index, ref steps, new InitTutorialStep(data));
        AddStep(ref index, ref steps, new SingleBattleStep(data, fighterViews));
        AddStep(ref index, ref steps, new TutorailCreateBattleResultStep(data));
        AddStep(ref index, ref steps, new ShowWindowOfBattleResultStep(data));
        AddStep(ref index, ref steps, new EndGameStep(data, _gameController));
    }

    public void Destroy() {
        // Null entries are skipped, so one missing fighter does not stop the others from being
        // destroyed.
        IFighter[] allFighters = _gameController.GetData<Players>().ToArray<IFighter>();
        if (allFighters != null) {
            foreach (IFighter fighter in allFighters) {
                if (fighter != null) {
                    fighter.Destroy();
                }
            }
        }
    }

    private void AddStep(ref int index, ref IGameStep[] steps, IGameStep gameStep) {
        index++;
        steps[index] = gameStep;
    }

    public void StartGame() {
        _gameController.StartGame();
    }

    public void Update(float value) {
        _gameController.Update(value);
    }

    /// <summary>
    /// Each command is wrapped with its id in a CommandEvent and sent to the controller.
    /// </summary>
    public void SendCommand(string id, CommandOld command) {
        _gameController.SendEvent(new CommandEvent(id, command));
    }

    public void FinishRound() {
        _gameController.SendEvent(new RoundFinishedEvent());
    }

    public void ForcedVictory() {
        // The win is attributed to the local profile's Id.
        _gameController.SendEvent(new WinEvent(Game.Profile.Data.Id));
    }
}

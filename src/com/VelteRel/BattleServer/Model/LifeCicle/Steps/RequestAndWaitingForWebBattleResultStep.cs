/*
 * Asks the matching service for this battle's result and waits for one of two outcomes. On a
 * result it stores it in the referee data, marks whether the local player won and plays end
 * animations on both fighters before finishing; when no result is found it finishes straight away,
 * leaving BattleResult as it was.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Data;
using static Game;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    public class RequestAndWaitingForWebBattleResultStep : GameStep
    {
        private readonly RefereeData _refereeData;

        public RequestAndWaitingForWebBattleResultStep(IGameData gameData) : base(gameData)
        {
            // Cached at construction, so the referee data must already be registered when the step
            // is built.
            _refereeData = (RefereeData) GameData.GetData<RefereeData>();
        }

        public override void Start(SendEvent sendEvent)
        {
            // Both handlers are attached before the request so a reply raised during
            // GetBattleResult is still caught.
            Game.Matching.OnGotBattleResult += OnGotBattleResultHandler;
            Game.Matching.OnNotFoundBattleResult += OnNotFoundBattleResultHandler;
            
            UnityEngine.Debug.Log("BattleId = " + Game.Matching.Data.ConnectionInfo.BattleId);
            // The logged id comes from the matching data, while the request uses BCManager's id.
            Game.Matching.GetBattleResult(BattleServer.BCManager.BattleId, 2, 10);
        }

        public void OnGotBattleResultHandler()
        {
            // Each handler detaches both, so only the first outcome is handled.
            Game.Matching.OnGotBattleResult -= OnGotBattleResultHandler;
            Game.Matching.OnNotFoundBattleResult -= OnNotFoundBattleResultHandler;

            _refereeData.BattleResult = Game.Matching.Data.BattleResult;

            // The winner is matched by nickname rather than id; the result window reads it as WinnersStatus.
            var isPlayerWin = _refereeData.BattleResult.WinnerName == Game.Profile.Data.Nickname;
            _refereeData.BattleResult.WinnersStatus = isPlayerWin;
            
            // OnFinished runs once, after both animations have completed.
            var pendingAnimations = 2;
            GameController.I.GetMyFighter.StartEndAnimation(isPlayerWin, () =>
            {
                if (--pendingAnimations == 0)
                    OnFinished();
            });

            GameController.I.GetEnemyFighter.StartEndAnimation(!isPlayerWin, () =>
            {
                if (--pendingAnimations == 0)
                    OnFinished();
            });
        }

        public void OnNotFoundBattleResultHandler()
        {
            Game.Matching.OnGotBattleResult -= OnGotBattleResultHandler;
            Game.Matching.OnNotFoundBattleResult -= OnNotFoundBattleResultHandler;
            
            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "RequestAndWaitingForWebBattleResultStep"; }
        }
    }
}

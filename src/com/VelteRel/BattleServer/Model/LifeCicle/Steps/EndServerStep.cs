using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Matching;
using UnityEngine;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    /// <summary>
    /// Server side of EndGameStep: reports the referee's result to the matcher, when the server has one, and
    /// ends the server once the report is answered (at once without a matcher).
    /// </summary>
    public class EndServerStep : GameStep
    {
        private readonly Matching.Matching _matching;

        public EndServerStep(IGameData gameData, Matching.Matching matching) : base(gameData)
        {
            _matching = matching;
        }

        public override void Start(SendEvent sendEvent)
        {
            var referee = (RefereeData)GameData.GetData<RefereeData>();
            UnityEngine.Debug.Log("Battle finished: winner " + referee.WinnerId + ", loser " + referee.LosserId + ".");

            if (_matching == null)
            {
                Application.Quit();
                return;
            }

            var server = (BSBaseServerInfo)BSManager.ServerInfo.GetInfo<BSBaseServerInfo>();
            var bet = (BSBetInfo)BSManager.ServerInfo.GetInfo<BSBetInfo>();
            var code = (BSCodeInfo)BSManager.ServerInfo.GetInfo<BSCodeInfo>();
            // A tie on checkpoints leaves no winner: a draw.
            _matching.BattleIsFinished(server.BattleId, referee.WinnerId, referee.LosserId, bet.BetId, bet.BetValue,
                referee.WinnerId == null, string.IsNullOrEmpty(code.Code) ? BattleType.matching : BattleType.friend, Application.Quit);
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "EndServerStep"; }
        }
    }
}

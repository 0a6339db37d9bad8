/*
 * Ends the game on the supplied controller and then finishes matching. Start does not call
 * OnFinished, so the step never reports completion itself.
 */
using static Game;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    public class EndGameStep : GameStep
    {
        private readonly BSGameController _gameController;

        public EndGameStep(Data.IGameData gameData, BSGameController gameController) : base(gameData)
        {
            _gameController = gameController;
        }

        public override void Start(SendEvent sendEvent)
        {
            _gameController.EndGame();
            
            Game.Matching.Finish();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "EndGameStep"; }
        }
    }
}

/*
 * A game step that completes as soon as it starts: Start fetches the command queue and players
 * data, then calls OnFinished right away. Update has no per-frame work, and StepId names the step.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.Steps
{
    public class InitInputEventQueueStep : GameStep
    {
        public InitInputEventQueueStep(IGameData gameData) : base(gameData) { }

        public override void Start(SendEvent sendEvent)
        {
            CommandQueueData eventQueueData = (CommandQueueData) GameData.GetData<CommandQueueData>();

            Players players = (Players) GameData.GetData<Players>();

            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId { get; } = "InitInputEventQueueStep";
    }
}

/*
 * Polls the shared ReadyPlayersData until the expected number of players have reported ready, then
 * sends BeginigBattleEvent and finishes.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    /// <summary>
    /// Server side of WaitingForServerStartBattle: once every participant has reported ready, tells the clients
    /// the battle begins and finishes.
    /// </summary>
    public class WaitingForPlayersReadyStep : GameStep
    {
        private readonly int _numberOfParticipants;
        /// <summary>
        /// Found in Start; Update does nothing until Start has run.
        /// </summary>
        private ReadyPlayersData _ready;
        private SendEvent _sendEvent;

        public WaitingForPlayersReadyStep(IGameData gameData, int numberOfParticipants) : base(gameData)
        {
            _numberOfParticipants = numberOfParticipants;
        }

        public override void Start(SendEvent sendEvent)
        {
            _sendEvent = sendEvent;
            _ready = (ReadyPlayersData)GameData.GetData<ReadyPlayersData>();
        }

        public override void Update(float value = 0)
        {
            // An exact match is required. With 2 participants, the second ready report lets the
            // next Update start the battle.
            if (_ready != null && _ready.PlayerIds.Count == _numberOfParticipants)
            {
                _sendEvent(new BeginigBattleEvent());
                OnFinished();
            }
        }

        public override string StepId
        {
            get { return "WaitingForPlayersReadyStep"; }
        }
    }
}

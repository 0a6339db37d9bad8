/*
 * Polls the shared Players data until it holds exactly the expected number of fighters, then sends
 * all of them in one CreatPlayersEvent and finishes.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Events;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    /// <summary>
    /// Server side of WaitingForServerCreatePlayersStep: once every participant's fighter is in Players, sends
    /// them all to the clients and finishes.
    /// </summary>
    public class WaitingForPlayersConnectedStep : GameStep
    {
        private readonly int _numberOfParticipants;
        /// <summary>
        /// Found in Start; it stays null, and Update does nothing, until Start has run.
        /// </summary>
        private Players _players;
        private SendEvent _sendEvent;

        public WaitingForPlayersConnectedStep(IGameData gameData, int numberOfParticipants) : base(gameData)
        {
            _numberOfParticipants = numberOfParticipants;
        }

        public override void Start(SendEvent sendEvent)
        {
            _sendEvent = sendEvent;
            _players = (Players)GameData.GetData<Players>();
        }

        public override void Update(float value = 0)
        {
            // The count must equal the participant number exactly. With 2 participants, the event
            // goes out on the first Update after the second fighter is added.
            if (_players != null && _players.NumberOfPlayers == _numberOfParticipants)
            {
                _sendEvent(new CreatPlayersEvent(_players.ToArray<IFighter>()));
                OnFinished();
            }
        }

        public override string StepId
        {
            get { return "WaitingForPlayersConnectedStep"; }
        }
    }
}

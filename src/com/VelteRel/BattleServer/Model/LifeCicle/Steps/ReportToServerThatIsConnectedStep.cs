/*
 * Announces the local player's connection to the server with its id, the avatar and aura indices
 * of the selected character and a CharacterType attribute, then finishes immediately.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using static Game;
using UnityEngine;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    public class ReportToServerThatIsConnectedStep : GameStep
    {
        public ReportToServerThatIsConnectedStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            // The sender is required; a null one throws before anything is logged or sent.
            if (sendEvent == null)
            {
                throw new System.ArgumentNullException("sendEvent");
            }

            UnityEngine.Debug.Log("Game.Account.Data.Identity = " + Game.Profile.Data.Id);

            var fighterData = com.VelteRel.Games.TribalFight.Data.Team.I[CharactersFactory.SelectedType];
            // With no team entry both indices are 0; a negative avatar index is raised to 0 (for
            // example -1 becomes 0), while the aura index passes unchanged.
            var avatarIndex = fighterData != null
                ? Mathf.Max(0, fighterData.AvatarIndex)
                : 0;
            var auraIndex = fighterData != null
                ? fighterData.AuraIndex
                : 0;

            var playerIsConnectedEvent = new PlayerIsConnectedTFEvent(Game.Profile.Data.Id, avatarIndex, auraIndex);
            playerIsConnectedEvent.Attributes.Add("CharacterType", CharactersFactory.SelectedType);

            sendEvent(playerIsConnectedEvent);

            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "ReportToServerThatIsConnectedStep"; }
        }
    }
}

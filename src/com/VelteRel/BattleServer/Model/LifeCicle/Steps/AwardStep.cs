/*
 * Grants the local player's selected character experience scaled by its fighter checkpoint, logs
 * the grant as a money event and finishes; when no fighter belongs to the local profile, no award
 * is given but the step still finishes.
 */
using System.Linq;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using static Game;
using UnityEngine;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    public class AwardStep : GameStep
    {
        public AwardStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            var fighters = ((Players) GameData.GetData<Players>()).ToArray<IFighter>();

            FighterCheckPoint fighterCheckPoint = null;
            
            foreach (IFighter fighter in fighters)
            {
                // If several fighters match, the last one's checkpoint is used.
                if (fighter.ID == Game.Profile.Data.Id)
                {
                    fighterCheckPoint = fighter.Root.GetComponent<FighterCheckPoint>();
                }
            }
            
            if (fighterCheckPoint != null)
            {
                // CheckPoint is scaled against 1000 and capped at 1: 500 gives 0.5 and 60 exp,
                // 1500 is capped to 120 exp, and 333 gives 39.96, truncated to 39.
                float percent = Mathf.Min(1f, fighterCheckPoint .CheckPoint / 1000f);
                int exp = (int) (120f * percent);
        
                Character character = Team.I.GetCrewman(CharactersFactory.SelectedType);
                character.AddExperience(exp);


                MoneyLog moneyLog = new MoneyLog(0, 0, 0, 0, exp, CharacterType.None,"Multiplayer Battle",true,"","","");
                DevToDevManager.MoneyEvent(moneyLog);
            }
            
            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "AwardStep"; }
        }
    }
}

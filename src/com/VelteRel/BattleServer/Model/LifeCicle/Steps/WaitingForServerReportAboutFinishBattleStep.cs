/*
 * Drives the fighters during the battle and ends when the referee marks it finished. Start caches
 * the referee data and fighters and attaches a handler to each fighter's OnAction; every Update
 * advances each fighter by value until IsFinished, then detaches the handlers and finishes.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    public class WaitingForServerReportAboutFinishBattleStep : GameStep
    {
        private RefereeData _refereeData;
        private IFighter[] _fighters;
        
        public WaitingForServerReportAboutFinishBattleStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            _refereeData = (RefereeData) GameData.GetData<RefereeData>();
            _fighters = ((Players) GameData.GetData<Players>()).ToArray<IFighter>();

            if (_fighters != null)
            {
                for (var i = 0; i < _fighters.Length; i++)
                {
                    _fighters[i].OnAction += OnActionHandler;
                } 
            }
        }

        public override void Update(float value = 0)
        {
            // Before Start the referee data is null, so neither the finish check nor the fighter
            // updates run.
            if (_refereeData != null)
            {
                if (_refereeData.IsFinished)
                {
                    if (_fighters != null)
                    {
                        for (var i = 0; i < _fighters.Length; i++)
                        {
                            _fighters[i].OnAction -= OnActionHandler;
                        }    
                    }
                    OnFinished();
                }

                // This runs after the finish check, so fighters still receive the update of the
                // frame in which the battle finished.
                if (_fighters != null)
                {
                    foreach (var fighter in _fighters)
                    {
                        fighter.Update(value);
                    } 
                }
            }
        }

        private void OnActionHandler(IFighter fighter)
        {
        }

        public override string StepId
        {
            get { return "WaitingForServerReportAboutFinishBattleStep"; }
        }
    }
}

/*
 * Ends a tutorial battle. Start decides the winner by comparing the referee's winner id with the
 * local profile, records the next level, grants a fixed experience reward, and plays end
 * animations. The loser's animation callback starts the extrapolator, whose completion finishes
 * the step. Update drives that extrapolator every frame.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Matching.Data;
using Analytics;

public class TutorailCreateBattleResultStep : GameStep
{
    private Extrapolator _extrapolator;

    public TutorailCreateBattleResultStep(IGameData gameData)
        : base(gameData)
    {
        _extrapolator = new Extrapolator();
        // Completing the extrapolator is the only route to OnFinished in this class.
        _extrapolator.OnCompleted += base.OnFinished;
    }

    public override void Start(SendEvent sendEvent)
    {
        // Without RefereeData, no reward is given and no animation or extrapolator is started.
        RefereeData data = (RefereeData)GameData.GetData<RefereeData>();
        if (data != null)
        {
            BattleResultData result = new BattleResultData();
            result.WinnersStatus = data.WinnerId == Game.Profile.Data.Id;
            result.WinnerName = result.WinnersStatus ? Game.Profile.Data.Nickname : "Bot nickname";

            bool isIWin = data.WinnerId == Game.Profile.Data.Id;
            // The level is read before CalculateAwards adds experience, so this is the pre-reward
            // level plus one.
            Game.lastLevel = (int)Team.I.GetCrewman(CharactersFactory.SelectedType).Level.Number + 1;

            CalculateAwards(isIWin);
            // The third argument is always false here, so the end animation never gets the
            // scroll-fragment variant.
            GameController.I.GetMyFighter.StartEndAnimation(isIWin, () =>
            {
                if (!isIWin)
                    _extrapolator.Start();
            },
            false);
            GameController.I.GetEnemyFighter.StartEndAnimation(!isIWin, () =>
            {
                if (isIWin)
                    _extrapolator.Start();
            },
            false);
        }
    }

    private void CalculateAwards(bool isWin)
    {
        Character character = Team.I.GetCrewman(CharactersFactory.SelectedType);

        // The tutorial grants a flat 11 experience whether or not the battle was won.
        int reward = 11;

        character.AddExperience(reward);
    }

    public override void Update(float value = 0)
    {
        // The extrapolator receives the frame value negated.
        _extrapolator.Update(-value);
    }

    public override string StepId
    {
        get { return "CreateBattleResultStep"; }
    }
}

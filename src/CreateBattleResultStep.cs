using System;
using com.VelteRel;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Extrapolator;
using com.VelteRel.Matching.Data;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Modifiers;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Single;
using com.VelteRel.Games.TribalFight.Single.Data;
using com.VelteRel.Games.TribalFight.Awards.Data;

/// <summary>
/// Settles a finished single-player battle: unlocks ladder characters, grants rewards from the
/// battle-finish callback (or, with no ladder battle open, the ladder step's local award), logs
/// them to analytics, then finishes after both end animations.
/// </summary>
public class CreateBattleResultStep : GameStep
{
    private Extrapolator _extrapolator;
    private bool _isWin;

    public CreateBattleResultStep(IGameData gameData) : base(gameData)
    {
        // The extrapolator's OnCompleted is what finishes this step, so the step ends only after
        // the extrapolator has been started and run out.
        _extrapolator = new Extrapolator(1, 0);
        _extrapolator.OnCompleted += OnFinished;
    }

    /// <summary>
    /// Does nothing, and never finishes, when no RefereeData is present.
    /// </summary>
    public override void Start(SendEvent sendEvent)
    {
        RefereeData refereeData = (RefereeData)GameData.GetData<RefereeData>();

        if (refereeData != null)
        {
            BattleResultData battleResult = new BattleResultData();
            battleResult.WinnersStatus = refereeData.WinnerId == Game.Profile.Data.Id;
            battleResult.WinnerName = battleResult.WinnersStatus ? Game.Profile.Data.Nickname : "Bot nickname";

            // A fight with no ladder battle open (training) has no battle to finish: it gets the
            // local award below.
            bool isLocal = !SingleManager.I.HasBattle;
            // _isWin is set before FinishBattle, so a synchronous handler reads this battle's
            // result when choosing animations and analytics.
            _isWin = refereeData.WinnerId == Game.Profile.Data.Id;
            if (!isLocal)
            {
                // Subscribe before calling FinishBattle so a synchronous OnFinishBattle raise is
                // not missed.
                SingleManager.I.OnFinishBattle += OnFinishBattleHandler;
                SingleManager.I.FinishBattle(_isWin);
            }

            // A ladder step's character unlock applies on a win, or on a loss when the step does
            // not require victory; either way the step must carry an award naming a character. A
            // character with no ladder step (local PvP) unlocks nothing.
            if(LadderProgressManager.I != null && LadderProgressManager.I.ProgressOfCurrentlyCharacter != null && LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep != null && (_isWin || !LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.NeededVictory) && (LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Award != null && LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Award.OpenCharacter != CharacterType.None))
            {
                AwardSettings award = LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Award;
                Character ch = Team.I.GetCrewman(award.OpenCharacter);
                if (ch != null)
                {
                    ch.Unlock();
                    Game.NewCharacter = award.OpenCharacter;
                }
            }
            // Level.Number is zero-based here: a level number of 4 stores lastLevel 5.
            Game.lastLevel = (int)Team.I.GetCrewman(CharactersFactory.SelectedType).Level.Number + 1; //Устанавливаем уровень последнего боя

            if (isLocal)
            {
                CalculateAwards(_isWin);
                StartEndAnimations();
            }
        }
    }

    /// <summary>
    /// Grants experience and silver straight from the ladder step's award settings, truncating
    /// fractional experience (for example 12.7 becomes 12). A character with no ladder step gets nothing.
    /// </summary>
    void CalculateAwards(bool isWin)
    {
        if (LadderProgressManager.I.ProgressOfCurrentlyCharacter == null || LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep == null)
            return;

        Character mainCharacter = Team.I.GetCrewman(LadderProgressManager.I.ProgressOfCurrentlyCharacter.Character);
        AwardSettings awardSettings = LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Award;

        float tempExp = isWin ? awardSettings.Experience.Win : awardSettings.Experience.Lose;
        int exp = (int)tempExp;
        int money = awardSettings.Money;

        mainCharacter.AddExperience(exp);
        MoneyManager.I.Add(CurrencyType.Silver, money);

        // Dev to dev log money
        MoneyLog moneyLog = new MoneyLog(money, 0, 0, 0, exp,
                                         CharacterType.None, "Reward Plunder", isWin, string.Empty, string.Empty, string.Empty);
        DevToDevManager.MoneyEvent(moneyLog);
    }

    /// <summary>
    /// Unsubscribes first so the handler runs only once per battle.
    /// </summary>
    void OnFinishBattleHandler(Award award, SingleProgressData progress)
    {
        SingleManager.I.OnFinishBattle -= OnFinishBattleHandler;
        // With no award, only the previous silver and gold values are reset; no experience,
        // animation or extrapolator start happens, so the step does not finish through this path.
        if (award == null)
        {
            MoneyManager.I.ResetPrev(CurrencyType.Silver);
            MoneyManager.I.ResetPrev(CurrencyType.Gold);
            
            return;
        }

        Character mainCharacter = Team.I.GetCrewman(LadderProgressManager.I.ProgressOfCurrentlyCharacter.Character);
        mainCharacter.AddExperience(award.Experience);

        if (award.Character != CharacterType.None)
        {
            Team.I.GetCrewman(award.Character).Unlock();
            Game.NewCharacter = award.Character;
        }

        // A zero amount resets the previous value rather than adding, so the display shows no
        // change for that currency.
        if (award.Silver != 0)
            MoneyManager.I.Add(CurrencyType.Silver, award.Silver);
        else
            MoneyManager.I.ResetPrev(CurrencyType.Silver);

        if (award.Gold != 0)
            MoneyManager.I.Add(CurrencyType.Gold, award.Gold);
        else
            MoneyManager.I.ResetPrev(CurrencyType.Gold);

        // Dev to dev log money
        MoneyLog moneyLog = new MoneyLog(award.Silver, award.Gold, 0, award.Scrolls, award.Experience,
                                         award.Character, "Reward Plunder", _isWin, string.Empty, string.Empty, string.Empty);
        DevToDevManager.MoneyEvent(moneyLog);

        // On a win a second analytics event reuses the same log: silver reduced by 60, no
        // experience, and the opponent id as player.
        if (_isWin)
        {
            moneyLog.Silver -= 60;
            moneyLog.Experience = 0;
            moneyLog.Type = "Buy Plunder";

            RefereeData refereeData = (RefereeData)GameData.GetData<RefereeData>();
            // Picks whichever referee id is not the local profile, i.e. the loser on a win.
            moneyLog.Player = refereeData.WinnerId == Game.Profile.Data.Id
                              ? refereeData.LosserId
                              : refereeData.WinnerId;

            DevToDevManager.MoneyEvent(moneyLog);
        }

        StartEndAnimations();
    }

    /// <summary>
    /// Each callback starts the extrapolator only for the side that has the losing animation, so
    /// it starts exactly once.
    /// </summary>
    void StartEndAnimations()
    {
        GameController.I.GetMyFighter.StartEndAnimation(_isWin, () =>
        {
            if (!_isWin)
                _extrapolator.Start();
        });
        GameController.I.GetEnemyFighter.StartEndAnimation(!_isWin, () =>
        {
            if (_isWin)
                _extrapolator.Start();
        });

    }

    public override void Update(float value = 0)
    {
        // Passes the negated value to the extrapolator.
        _extrapolator.Update(-value);
    }

    public override string StepId
    {
        get { return "CreateBattleResultStep"; }
    }
}

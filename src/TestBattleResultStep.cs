/*
 * Ends a battle by playing win and lose animations on both fighters and finishing the step only
 * after the loser's animation and a following extrapolator run complete. Start reads the
 * RefereeData result and compares the winner id with the local profile id. The reward handler
 * takes the alternative route through ReadRewards (server reward) or InitRewards (local
 * calculation through CalculateAwards). Both routes update the shared ScrollManager counters and
 * fragments, grant experience and silver, send analytics money events, and then play the same
 * animations with extra flags taken from the scroll status. Update feeds the extrapolator every
 * frame.
 */
using System;
using com.VelteRel;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Matching.Data;

public class TestBattleResultStep : GameStep
{
    /// <summary>
    /// Its OnCompleted is bound to OnFinished, so starting it is what eventually completes this
    /// step.
    /// </summary>
    private Extrapolator _extrapolator;

    public TestBattleResultStep(IGameData gameData)
        : base(gameData)
    {
        _extrapolator = new Extrapolator();
        _extrapolator.OnCompleted += base.OnFinished;
    }

    public override void Start(SendEvent sendEvent)
    {
        // When no RefereeData is stored, no animation is played here and the extrapolator is not
        // started by Start.
        RefereeData data = (RefereeData)GameData.GetData<RefereeData>();
        if (data != null)
        {
            BattleResultData battleResult = new BattleResultData();
            battleResult.WinnersStatus = data.WinnerId == Game.Profile.Data.Id;
            battleResult.WinnerName = battleResult.WinnersStatus ? Game.Profile.Data.Nickname : "Bot nickname";

            GameController.I.GetMyFighter.StartEndAnimation(battleResult.WinnersStatus, () =>
            {
                if (!battleResult.WinnersStatus)
                    _extrapolator.Start();
            },
            false);
            GameController.I.GetEnemyFighter.StartEndAnimation(!battleResult.WinnersStatus, () =>
            {
                if (battleResult.WinnersStatus)
                    _extrapolator.Start();
            },
            false);
        }
    }

    private void CalculateAwards(bool isWin, int newFragments)
    {
        Character character = Team.I.GetCrewman(CharactersFactory.SelectedType);
        // Index 0 is used as the attacker and index 1 as the defender, so Players must hold at
        // least two fighters in that order.
        IFighter attacker = ((Players)GameData.GetData<Players>()).ToArray<IFighter>()[0];
        IFighter defender = ((Players)GameData.GetData<Players>()).ToArray<IFighter>()[1];

        int exp = isWin ? 50 : 10;

        int coins = AsynchPvPManager.I.GetBet(Team.I.GetCrewman(CharactersFactory.SelectedType));
        // The bet is scaled by 1 plus the defender/attacker power ratio, truncated by the int
        // cast. For example, a bet of 100 with powers 300 and 200 gives a multiplier of 2 and 200
        // coins.
        coins *= (int)(1 + defender.Data.Power / attacker.Data.Power);

        character.AddExperience(exp);
        MoneyManager.I.Add(CurrencyType.Silver, coins);

        // The first event records the full reward as "Reward Plunder".
        MoneyLog log = new MoneyLog(coins, 0, 0, newFragments, exp, CharacterType.None, "Reward Plunder", isWin, string.Empty, string.Empty, string.Empty);
        DevToDevManager.MoneyEvent(log);

        // On a win the same log object is changed after it is sent and sent again as "Buy
        // Plunder": silver minus 60, experience zeroed, and player set to the nickname of the
        // fighter at index 1.
        if(isWin)
        {
            log.Silver -= 60;
            log.Experience = 0;
            log.Type = "Buy Plunder";
            log.Player = ((Players)GameData.GetData<Players>()).ToArray<IFighter>()[1].Data.Nickname;
            DevToDevManager.MoneyEvent(log);
        }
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

    private void OnFinishedHandler(bool win, AsynchPvPReward reward)
    {
        // The handler unsubscribes first so it runs once per subscription. A null reward falls
        // back to computing rewards locally.
        AsynchPvPManager.I.OnFinished -= OnFinishedHandler;
        if (reward != null)
            ReadRewards(win, reward);
        else
            InitRewards(win);
    }

    private void ReadRewards(bool win, AsynchPvPReward reward)
    {
        int newFragments = 0;
        // Wins grows only on a win while the scroll has no fragments. It resets to 0 whenever the
        // scroll already has fragments, and stays unchanged on a loss with zero fragments.
        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && win)
            ScrollManager.I.Wins += 1;
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0)
            ScrollManager.I.Wins = 0;
        ScrollManager.I.NumFights += 1;
        // NumFights is incremented before this check. With zero fragments, a win at NumFights 1
        // adds nothing, while a win once NumFights reaches 2 adds a fragment. If fragments already
        // exist, reward.HasFragmente alone decides, whatever the outcome.
        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && ScrollManager.I.NumFights >= 2 && win)
        {
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0 && reward.HasFragmente)
        {
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }

        Team.I.GetCrewman(CharactersFactory.SelectedType).AddExperience(reward.Experience);
        MoneyManager.I.Add(CurrencyType.Silver, reward.Silver);

        MoneyLog log = new MoneyLog(reward.Silver, 0, 0, newFragments, reward.Experience, CharacterType.None, "Reward Plunder", win, string.Empty, string.Empty, string.Empty);
        DevToDevManager.MoneyEvent(log);

        if (win)
        {
            log.Silver -= 60;
            log.Experience = 0;
            log.Type = "Buy Plunder";
            log.Player = ((Players)GameData.GetData<Players>()).ToArray<IFighter>()[1].Data.Nickname;
            DevToDevManager.MoneyEvent(log);


        }

        // The third argument is true for my fighter only when a fragment was just added. For the
        // enemy it is true on a removed fragment, or when the history's last status equals both
        // flags combined.
        GameController.I.GetMyFighter.StartEndAnimation(win, () =>
        {
            if (!win)
                _extrapolator.Start();
        },
        ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.AddedFragment);
        GameController.I.GetEnemyFighter.StartEndAnimation(!win, () =>
        {
            if (win)
                _extrapolator.Start();
        },
        ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.RemovedFragmet || (ScrollManager.I.History.Has && ScrollManager.I.History.LastStatus == (ScrollStatus.RemovedFragmet | ScrollStatus.AddedFragment)));
        // The status is reset only after both animation calls have read it.
        ScrollManager.I.CurrentlyScroll.ResetStatus();
    }

    private void InitRewards(bool win)
    {
        int newFragments = 0;
        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && win)
            ScrollManager.I.Wins += 1;
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0)
            ScrollManager.I.Wins = 0;
        ScrollManager.I.NumFights += 1;
        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && ScrollManager.I.NumFights >= 2 && win)
        {
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0 && AsynchPvPManager.I.Opponent.HasScrollFragmente)
        {
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }

        // This is computed before CalculateAwards adds experience, so it is the pre-reward level
        // plus one.
        Game.lastLevel = (int)Team.I.GetCrewman(CharactersFactory.SelectedType).Level.Number + 1;

        // CalculateAwards is applied before the animations start, so currency and experience are
        // already updated when they play.
        CalculateAwards(win, newFragments);
        GameController.I.GetMyFighter.StartEndAnimation(win, () =>
        {
            if (!win)
                _extrapolator.Start();
        },
        ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.AddedFragment);
        GameController.I.GetEnemyFighter.StartEndAnimation(!win, () =>
        {
            if (win)
                _extrapolator.Start();
        },
        ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.RemovedFragmet);
        ScrollManager.I.CurrentlyScroll.ResetStatus();
    }
}

/*
 * Applies the outcome of an asynchronous PvP match. It updates scroll progress, grants experience
 * and silver, logs money events and plays both fighters' end animations. Start reads the winner
 * from RefereeData, subscribes to AsynchPvPManager.OnFinished and calls Finish. The handler
 * unsubscribes, then uses the manager's reward when one arrives; otherwise it computes awards
 * locally through InitRewards and CalculateAwards. On both paths, the loser's end-animation
 * callback starts the extrapolator, whose completion raises OnFinished. Update drives the
 * extrapolator with the negated frame value.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Matching.Data;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Linq;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.Ladder;

using MoneyManager = com.VelteRel.Games.TribalFight.Money.MoneyManager;
using ScrollManager = com.VelteRel.Games.TribalFight.Scroll.ScrollManager;

public class PlayerLocalDate
{
    public Texture avater_l;
    public Texture avatar_b;

    public string avatar_url;
}

public class CreateAsynPvPBattleResultStep : GameStep
{
    /// <summary>
    /// Within this class, its OnCompleted event is the only route to OnFinished.
    /// </summary>
    private Extrapolator _extrapolator;

    public CreateAsynPvPBattleResultStep(IGameData gameData) : base(gameData)
    {
        _extrapolator = new Extrapolator(1, 0);
        _extrapolator.OnCompleted += OnFinished;
    }

    public override void Start(SendEvent sendEvent)
    {
        // Without RefereeData, nothing is subscribed or started here.
        RefereeData referee = (RefereeData)GameData.GetData<RefereeData>();
        if (referee != null)
        {
            BattleResultData battleResultData = new BattleResultData();
            // A win means the referee's winner id equals the local profile Id.
            battleResultData.WinnersStatus = referee.WinnerId == Game.Profile.Data.Id;
            battleResultData.WinnerName = battleResultData.WinnersStatus ? Game.Profile.Data.Nickname : "Bot nickname";

            // Subscribing before calling Finish means a result raised during Finish itself is
            // still received.
            AsynchPvPManager.I.OnFinished += OnFinishedHandler;
            AsynchPvPManager.I.Finish(referee.WinnerId == Game.Profile.Data.Id);
        }
    }

    /// <summary>
    /// Local award calculation for when the manager supplied no reward. It grants 50 experience on
    /// a win and 10 on a loss, plus silver equal to the crewman's bet times a whole-number
    /// multiplier.
    /// </summary>
    private void CalculateAwards(bool isWin, int newFragments)
    {
        Character crewman = Team.I.GetCrewman(CharactersFactory.SelectedType);

        IFighter f0 = ((Players)GameData.GetData<Players>()).ToArray<IFighter>()[0];
        IFighter f1 = ((Players)GameData.GetData<Players>()).ToArray<IFighter>()[1];

        int exp;
        if (isWin)
            exp = 50;
        else
            exp = 10;

        int money = AsynchPvPManager.I.GetBet(crewman);
        // The multiplier is 1 plus opponent power over own power, cast to int. A bet of 100 with
        // powers 300 against 200 gives multiplier 2 and 200 silver; powers 100 against 200 give
        // multiplier 1.
        money *= (int)(1 + f1.Data.Power / f0.Data.Power);

        crewman.AddExperience(exp);
        MoneyManager.I.Add(com.VelteRel.CurrencyType.Silver, money);

        MoneyLog log = new MoneyLog(money, 0, 0, newFragments, exp, com.VelteRel.Games.TribalFight.CharacterType.TigerBlue, "Reward Plunder", isWin, String.Empty, String.Empty, String.Empty);
        DevToDevManager.MoneyEvent(log);
        // On a win, the same log object is changed and sent again: 60 less silver, zero
        // experience, type Buy Plunder, and the opponent's nickname. A logged 200 becomes 140.
        if (isWin)
        {
            log.Silver -= 60;
            log.Experience = 0;
            log.Type = "Buy Plunder";
            log.Player = f1.Data.Nickname;
            DevToDevManager.MoneyEvent(log);
        }
    }

    public override void Update(float value = 0)
    {
        // The extrapolator receives the negated frame value.
        _extrapolator.Update(-value);
    }

    public override string StepId => "CreateBattleResultStep";

    private void OnFinishedHandler(bool win, AsynchPvPReward reward)
    {
        // Unsubscribing first keeps later Finish results from reaching this step again.
        AsynchPvPManager.I.OnFinished -= OnFinishedHandler;

        if (reward != null)
        {
            ReadRewards(win, reward);
        }
        else
        {
            InitRewards(win);
        }
    }

    private void ReadRewards(bool win, AsynchPvPReward reward)
    {
        // Wins rises only on a win while the scroll has no fragments. It resets to 0 whenever the
        // scroll has any fragments, and stays unchanged on a loss with none.
        int newFragments = 0;
        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && win)
        {
            ScrollManager.I.Wins++;
        }
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0)
        {
            ScrollManager.I.Wins = 0;
        }

        // NumFights is raised before the check below, so a win with an empty scroll adds a
        // fragment only once the count reaches 2. For example, a count of 1 becomes 2 and
        // qualifies.
        ScrollManager.I.NumFights++;

        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && ScrollManager.I.NumFights >= 2 && win)
        {
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0 && reward.HasFragmente)
        {
            // This branch runs when the scroll already has fragments and the reward carries one,
            // win or lose; newFragments is at most 1.
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }
        
        Character crewman = Team.I.GetCrewman(CharactersFactory.SelectedType);
        crewman.AddExperience(reward.Experience);

        MoneyManager.I.Add(com.VelteRel.CurrencyType.Silver, reward.Silver);
        MoneyLog log = new MoneyLog(reward.Silver, 0, 0, newFragments, reward.Experience, com.VelteRel.Games.TribalFight.CharacterType.TigerBlue, "Reward Plunder", win, String.Empty, String.Empty, String.Empty);
        DevToDevManager.MoneyEvent(log);
        if (win)
        {
            log.Silver -= 60;
            log.Experience = 0;
            log.Type = "Buy Plunder";
            // Index 1 is read as the opponent; the create-fighters steps add the opponent second.
            log.Player = ((Players)GameData.GetData<Players>()).ToArray<IFighter>()[1].Data.Nickname;
            DevToDevManager.MoneyEvent(log);
        }
        // Of the two end-animation callbacks, only the loser's starts the extrapolator; after a
        // loss, this is the local fighter's.
        GameController.I.GetMyFighter.StartEndAnimation(win, () =>
        {
            if (!win)
                _extrapolator.Start();
        }, ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.AddedFragment);

        // The enemy's flag is set by a removed fragment or by a last scroll history entry of
        // Destroyed.
        GameController.I.GetEnemyFighter.StartEndAnimation(!win, () =>
        {
            if (win)
                _extrapolator.Start();
        }, ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.RemovedFragmet || 
        (ScrollManager.I.History.Has && ScrollManager.I.History.LastStatus == ScrollStatus.Destroyed));
        // The status is reset only after both flags have been evaluated as arguments, so the reset
        // does not change them.
        ScrollManager.I.CurrentlyScroll.ResetStatus();
    }

    private void InitRewards(bool win)
    {
        int newFragments = 0;
        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && win)
        {
            ScrollManager.I.Wins++;
        }
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0)
        {
            ScrollManager.I.Wins = 0;
        }

        ScrollManager.I.NumFights++;

        if (ScrollManager.I.CurrentlyScroll.Fragments == 0 && ScrollManager.I.NumFights >= 2 && win)
        {
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }
        else if (ScrollManager.I.CurrentlyScroll.Fragments != 0 && AsynchPvPManager.I.Opponent.HasScrollFragmente)
        {
            // On this path, the fragment decision uses the manager's Opponent.HasScrollFragmente
            // instead of a reward flag.
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            newFragments++;
        }

        // Recorded before CalculateAwards adds experience, so it reflects the pre-battle level:
        // level Number 4 gives 5.
        Game.lastLevel = (int) (Team.I.GetCrewman(CharactersFactory.SelectedType).Level.Number + 1);
        CalculateAwards(win, newFragments);

        GameController.I.GetMyFighter.StartEndAnimation(win, () =>
        {
            if (!win)
                _extrapolator.Start();
        }, ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.AddedFragment);

        // Unlike ReadRewards, the enemy's flag here checks only the RemovedFragmet status.
        GameController.I.GetEnemyFighter.StartEndAnimation(!win, () =>
        {
            if (win)
                _extrapolator.Start();
        }, ScrollManager.I.CurrentlyScroll.Status == ScrollStatus.RemovedFragmet);
        // Reset after both animations have been given their flags.
        ScrollManager.I.CurrentlyScroll.ResetStatus();
    }
}

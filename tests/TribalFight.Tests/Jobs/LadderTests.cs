/*
 * Walks the single-player ladder through the shared fixture. It picks a character, opens the
 * Ladder scene's screen so a battle starts on the step opponent's map, finishes that battle for
 * its award, and runs a training fight chosen with a map. New players are made inside LoggedIn, so
 * the ladder progress has been fetched before a test acts. PickForLadder, OpenLadderScreen and
 * Finish go in that order; StartLadderBattle chains the first two. Payouts are checked against
 * both the local managers and the server stub.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Single;
using com.VelteRel.Games.TribalFight.Single.Data;
using com.VelteRel.Web;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class LadderTests
    {
        private readonly GameFixture _game;

        public LadderTests(GameFixture game)
        {
            _game = game;
        }

        internal static void NewLadderPlayer(string prefix)
        {
            LoggedIn(() => GameFixture.NewPlayer(Play.Nick(prefix)));
        }

        /// <summary>
        /// A login that has placed the ladder: the login asks for the ladder progress (single/init) without waiting, and the
        /// DAO drops a call while one is out, so a request still out is let back first.
        /// </summary>
        internal static void LoggedIn(System.Action login)
        {
            // Kept in locals so the remove step detaches the very delegates the add step attached.
            // A fresh lambda there would not match and would stay subscribed.
            System.Action<SingleProgressData> read = null;
            System.Action<WebError> failed = null;
            System.Action readProgress = () => Play.Await(h =>
            {
                // Either the progress or its failure releases the wait, so a failed request does
                // not hang the test.
                SingleManager.I.OnProgress += read = p => h();
                SingleManager.I.OnProgressFaild += failed = e => h();
            }, h =>
            {
                SingleManager.I.OnProgress -= read;
                SingleManager.I.OnProgressFaild -= failed;
            }, SingleManager.I.GetProgress);
            readProgress();
            login();
            // The second read, after the login, is the one whose answer places the ladder before
            // the caller goes on.
            readProgress();
        }

        /// <summary>The character window's ladder argument and its battle button, as MainScreen.OpenTraning opens them.</summary>
        internal static void PickForLadder(CharacterType character)
        {
            var arg = new WindowSelectCharacterForLadderArg(Play.Inactive<MainScreen>());
            arg.Select(character);
            arg.ToBattle();
        }

        /// <summary>The Ladder scene's screen with its ladder container; the tween's end starts the battle.</summary>
        internal static void OpenLadderScreen()
        {
            // The object stays inactive while LadderScreen is added and its container is set.
            // Unity runs a component's Awake and OnEnable only once its object is active, so
            // turning it on last lets the screen start with its container already in place.
            var screen = new GameObject("LadderScreen");
            screen.SetActive(false);
            var ladder = screen.AddComponent<LadderScreen>();
            ladder.LadderContainer = new GameObject("LadderContainer").transform;
            screen.SetActive(true);
        }

        internal static void StartLadderBattle()
        {
            PickForLadder(CharacterType.TigerBlue);
            OpenLadderScreen();
            GameFixture.Run(() => Application.loadedLevelName != "Ladder");
        }

        internal static (Award Award, SingleProgressData Progress) Finish(bool win)
        {
            (Award, SingleProgressData) result = default;
            // The finish event fills the tuple. A non-null Award is the signal that the answer has
            // come.
            System.Action<Award, SingleProgressData> handler = (award, progress) => result = (award, progress);
            SingleManager.I.OnFinishBattle += handler;
            SingleManager.I.FinishBattle(win);
            GameFixture.Run(() => result.Item1 != null);
            SingleManager.I.OnFinishBattle -= handler;
            return result;
        }

        [Fact]
        public void J25_PickingACharacterSetsItsLadderProgressAndLoadsTheLadder()
        {
            NewLadderPlayer("LadderPick");

            PickForLadder(CharacterType.TigerBlue);

            Assert.Equal(CharacterType.TigerBlue, LadderProgressManager.I.ProgressOfCurrentlyCharacter.Character);
            Assert.Equal(CharacterType.TigerBlue, CharactersFactory.SelectedType);
            Assert.Equal(GameMode.Ladder, GameController.Mode);
            Assert.Equal("Ladder", Application.loadedLevelName);
        }

        [Fact]
        public void J26_TheLadderScreenStartsTheBattleOnTheMapOfTheStepsOpponent()
        {
            NewLadderPlayer("LadderStart");
            PickForLadder(CharacterType.TigerBlue);

            OpenLadderScreen();
            GameFixture.Run(() => Application.loadedLevelName != "Ladder");

            Assert.Equal(CharacterType.Panda, LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Opponent.Character);
            Assert.Equal("map3", Application.loadedLevelName);
            Assert.Equal(GameMode.Single, GameController.Mode);
        }

        [Fact]
        public void J27_AWonLadderBattlePaysSilverAndExperienceAndMovesToTheNextPlace()
        {
            NewLadderPlayer("LadderWin");
            StartLadderBattle();
            // Silver is read after the battle starts and before it ends. The server's stored
            // silver must then be 100 higher: 250 becomes 350.
            int silver = MoneyManager.I.Get(CurrencyType.Silver);

            var result = Finish(true);

            Assert.Equal(100, result.Award.Silver);
            Assert.Equal(50, result.Award.Experience);
            Assert.Equal(CharacterType.None, result.Award.Character);
            // Winning moves the progress to place 2 and gives no new character.
            Assert.Equal(2, result.Progress.Place);
            Assert.Equal(silver + 100, (int)Shop.Server(_game)["money"]["silver"]);
            Assert.Equal(50, (int)Shop.Server(_game)["characters"][0]["exp"]);
        }

        [Fact]
        public void J28_J62_ATrainingFightOnTheChosenMapEndsInItsResultWindowWithTheLocalAward()
        {
            // No ladder battle is started: ToBattle sets the mode itself. The trained fighter is not the ladder's one.
            FightTests.NewFight(GameMode.Training, () =>
            {
                var arg = new WindowSelectCharacterTraningWithMapArg("map7", Play.Inactive<MainScreen>(), null);
                arg.Select(CharacterType.Monkey);
                arg.ToBattle();
            });
            Assert.Equal("map7", Application.loadedLevelName);
            Assert.Equal(GameMode.Ladder, GameController.Mode);
            var fighter = Team.I.GetCrewman(CharacterType.Monkey);
            // Experience and silver are read before the rounds. After the result window opens,
            // experience must be 30 higher and silver 20 higher, so 100 experience would become
            // 130.
            float exp = fighter.Experience.Value;
            int silver = MoneyManager.I.Get(CurrencyType.Silver);

            for (int round = 1; round <= 2; round++)
            {
                // Each of the two rounds waits up to 30 for the round count to reach it with the
                // bot unlocked. It then holds and approaches the bot as Together does, and strikes
                // up to 60 times until the bot's health is zero.
                FightScene.Run(() => RoundsManager.I.RoundsCount == round && !FightTests.Bot.Root.GetComponent<Locker>().IsLocked, 30);
                FightStrikeTests.HoldBot();
                for (int i = 0; i < 4 && DistanceManager.I.Distance != 0; i++)
                    FightTests.Press("right");
                for (int i = 0; i < 60 && FightTests.Bot.Data.Health > 0; i++)
                    FightStrikeTests.Strike("biff");
            }

            GameFixture.Run(() => Object.FindObjectOfType<WindowBattleResult>() != null);
            Assert.Equal(exp + 30, fighter.Experience.Value);
            Assert.Equal(silver + 20, MoneyManager.I.Get(CurrencyType.Silver));
        }
    }
}

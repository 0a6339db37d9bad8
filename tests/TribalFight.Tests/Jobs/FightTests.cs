/*
 * Runs real fight scenes for the tests. NewFight logs a fresh player in, selects TigerBlue and
 * puts it on its ladder, and for a ladder fight starts the battle first. It then loads the map and
 * waits out the prefight countdown. Me and Bot look the two fighters up by the profile's id, and
 * Press taps an on-screen key and collects the actions the player's fighter reports meanwhile. The
 * tests check the ladder pipeline and its bot, the movement and defence keys, and combo sequences.
 * AsyncPvPTests reuses Me and Bot in its fight.
 */
using System;
using System.Linq;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Single;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class FightTests
    {
        public FightTests(GameFixture game)
        {
        }

        /// <summary>
        /// A fresh player past the fight tutorial, with TigerBlue selected and on its ladder, in the opponent's map (or the one
        /// the given ToBattle loads); for a ladder fight the battle is started first, as LadderScreen does.
        /// </summary>
        internal static GameController NewFight(GameMode mode, Action toBattle = null)
        {
            GameFixture.NewPlayer("Fighter");
            GameFixture.Wait(1);
            // Marks the fight tutorial done, so the loaded fight runs in the chosen mode.
            TutorialsManager.I.GeTutorialById("1").Done();
            CharactersFactory.SelectedType = CharacterType.TigerBlue;
            // The ladder step's opponent follows this character, and J51 compares the bot against
            // it.
            LadderProgressManager.I.SetCurrentlyCharacter(CharactersFactory.SelectedType);
            if (mode == GameMode.Ladder)
            {
                bool started = false;
                Action onStarted = () => started = true;
                SingleManager.I.OnStartBattle += onStarted;
                // A call made while the login's progress request is in flight is dropped, as the DAO does.
                GameFixture.Run(() =>
                {
                    SingleManager.I.StartBattle(Team.I[CharactersFactory.SelectedType]);
                    return started;
                });
                SingleManager.I.OnStartBattle -= onStarted;
            }
            // Without a toBattle action the map comes from the mode; otherwise toBattle decides
            // which map loads.
            GameController controller = toBattle == null ? FightScene.Load(mode) : FightScene.Load(toBattle);
            // The prefight countdown ends at 8.8 s; then the battle step reads the keys.
            float start = Time.time;
            // 9 seconds clears the 8.8-second countdown; the run is capped at 20 seconds.
            FightScene.Run(() => Time.time > start + 9, 20);
            return controller;
        }

        internal static IFighter Me
        {
            get { return Fighters.I.Get(Game.Profile.Data.Id); }
        }

        internal static IFighter Bot
        {
            // The opponent of whichever fighter holds the profile's id: the bot in single-player
            // modes.
            get { return Fighters.I.GetOpponentFor(Game.Profile.Data.Id); }
        }

        /// <summary>Taps an on-screen key when the player's fighter is free, and returns the actions it did meanwhile.</summary>
        internal static System.Collections.Generic.List<ActionType> Press(string key)
        {
            var actions = new System.Collections.Generic.List<ActionType>();
            Action<IFighter, com.VelteRel.Games.TribalFight.Data.Fighter.Actions.ActionData> onAction = (f, a) => actions.Add(a.Type);
            // Waits until the fighter is idle, so the actions collected belong to this press.
            FightScene.Run(() => !Me.IsBusy, 10);
            Me.OnActionEvent += onAction;
            // First throws if the scene has no key with this code.
            ScreenKey screenKey = UnityEngine.Object.FindObjectsOfType<ScreenKey>().First(k => k.KeyCode == key);
            // Press and release are separated by 0.1-second waits, so the fighter's input sees
            // each state on its own frames.
            screenKey.OnPress(true);
            GameFixture.Wait(0.1f);
            screenKey.OnPress(false);
            GameFixture.Wait(0.1f);
            // Unsubscribed so later presses do not add to this list.
            Me.OnActionEvent -= onAction;
            return actions;
        }

        [Fact]
        public void J51_J59_TheLadderModeReachesItsPipelineWhoseStepsRunToTheBattleWhereTheBotFights()
        {
            GameController controller = NewFight(GameMode.Ladder);

            Assert.IsType<NewInputSystemGameControllerArg>(controller.Parameter);
            // One view for each of the two fighters.
            Assert.Equal(2, controller.FighterViews.Count);
            Assert.Equal(1, RoundsManager.I.RoundsCount);
            Assert.Equal(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Opponent.Character, Bot.Data.CharacterType);
            // The bot counts as fighting once it has done any action; it is given up to 30
            // seconds.
            FightScene.Run(() => Bot.LastAction != ActionType.None, 30);
        }

        [Fact]
        public void J52_J56_ScreenKeysMoveTheFighterAndTurnDefenceOnAndOff()
        {
            NewFight(GameMode.Training);

            Assert.Contains(ActionType.MoveBackward, Press("left"));
            // A single tap both turns defence on and, on release, off again.
            var defence = Press("defence");
            Assert.Contains(ActionType.defence, defence);
            Assert.Contains(ActionType.defence_off, defence);
        }

        [Fact]
        public void J53_AComboKeySequenceRunsItsComboElementsAndAWrongKeyFailsIt()
        {
            NewFight(GameMode.Training);
            ComboAbility combo = Me.Root.GetComponent<ComboAbility>();

            string element = null;
            // After every action, records the active combo element as "id:index", or null when no
            // combo is running.
            Me.OnActionEvent += (f, a) => element = combo.ComboElement == null ? null : combo.ComboElement.ComboId + ":" + combo.ComboElement.Index;

            Press("biff");
            // biff opens baseCombo1 at element 1.
            Assert.Equal("baseCombo1:1", element);
            Press("throw");
            // throw does not continue the sequence, so the combo is dropped and the element
            // cleared.
            Assert.Null(combo.ComboElement);
        }
    }
}

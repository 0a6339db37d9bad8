/*
 * Builds the human and AI fighters with the same base layers as CreateFightersStep, adds them to
 * the Players data and then finishes at once. The human fighter uses AutoFighterCommand in place
 * of FighterCommand. Neither fighter gets the action layers, the FighterMove opponent link, the
 * FighterOpponent wrapper or a Fighters.I.Init call. The AI's aura is taken from AuraConfig rather
 * than from the cloned character.
 */
using System;

using UnityEngine;

using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Aura;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Modifiers;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Games.TribalFight.Ladder;

public class DebugCreateFightersStep : GameStep {
    public DebugCreateFightersStep(IGameData gameData) : base(gameData) {
    }

    public override void Start(SendEvent sendEvent) {
        Players players = (Players) GameData.GetData<Players>();
        // Missing Players data skips construction, and OnFinished still runs.
        if (players != null) {
            // create player data
            // create fighter by data
            Character pc = Team.I[CharactersFactory.SelectedType];
            IFighter player = new Fighter(Game.Profile.Data.Id, new FighterData(Game.Profile.Data.Nickname, pc));
            player = new FighterPhase(player);
            player = new FighterDirection(DirectionType.Left, player);
            player = new FighterModifiers(new FighterModifiersData(), player);
            // AutoFighterCommand takes the same SendCommand and BufferCombo arguments that
            // FighterCommand takes in CreateFightersStep.
            player = new AutoFighterCommand(new SendCommand(GameController.I.SendCommand),
                                            new BufferCombo(player),
                                            player);
            player = new FighterRage(GetAccumulationCondition(), player);
            player = new FighterCheckPoint(player);
            // Needs LadderProgressManager.I.ProgressOfCurrentlyCharacter to be set for the combo
            // timeout, and needs its CurrentlyStep for the opponent below.
            player = new FighterSerialComboClient(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlySettings.TimeOutCombo,
                                            player,
                                            CombosCollection.I.GetCombos(player.Data.CharacterType));
            player = new FighterBonusImpact(player);
            player = new FighterSpell(player);
            player = new FighterDefence(5, player);
            player = new FighterCourse(CourseConfig.I.GetCourses(), player);
            player = new FighterImprovement(player, pc.AvatarIndex, pc.Auraes[pc.AuraIndex]);

            // create ai data
            Opponent opp = LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Opponent;
            Character oc = Team.I.GetCrewman(opp.Character).Clone();
            oc.SetAvatarIndex(opp.AvatarId);
            oc.SetAuraIndex(opp.AuraId);
            // The aura is looked up in AuraConfig by the opponent's character and AuraId, not
            // through oc.Auraes, and is passed to FighterImprovement below.
            com.VelteRel.Games.TribalFight.Data.Aura.Aura ou = AuraConfig.I[opp.Character][opp.AuraId];

            // The AI id is a new GUID string for each fight, unlike the human fighter's profile
            // Id.
            IFighter ai = new Fighter(Guid.NewGuid().ToString(), new FighterData(opp.Character.ToString(), oc));
            ai = new FighterPhase(ai);
            ai = new FighterDirection(DirectionType.Right, ai);
            ai = new FighterModifiers(new FighterModifiersData(), ai);
            ai = new AiFighterCommand(opp.Ai, sendEvent, new SendCommand(GameController.I.SendCommand), ai);
            ai = new FighterRage(GetAccumulationCondition(), ai);
            ai = new FighterCheckPoint(ai);
            ai = new FighterSerialComboClient(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlySettings.TimeOutCombo,
                ai,
                CombosCollection.I.GetCombos(ai.Data.CharacterType));
            ai = new FighterCourse(CourseConfig.I.GetCourses(), ai);
            ai = new FighterDefence(5, ai);
             // Both stacks end with FighterImprovement, and no action layers follow.
             ai = new FighterImprovement(ai, opp.AvatarId, ou);
            
            // create players
            players.AddPlayer(player);
            players.AddPlayer(ai);
        }
        base.OnFinished();
    }

    /// <summary>
    /// Returns a new RACDamage around a RACCore on each call, so each fighter gets its own
    /// condition chain.
    /// </summary>
    private IRageAccumulationCondition GetAccumulationCondition() {
        IRageAccumulationCondition rac = new RACCore();
        rac = new RACDamage(rac);
        return rac;
    }

    public override void Update(float value = 0) {
    }

    public override string StepId {
        // Returns the same StepId string as CreateFightersStep.
        get { return "CreateFightersStep"; }
    }
}

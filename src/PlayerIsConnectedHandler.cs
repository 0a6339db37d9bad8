using System;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Games.TribalFight.Levels;

/// <summary>
/// Server side of CreateFightersHandler: builds the fighter of each player who reports connected, from the
/// character, avatar and aura it sends, with the layers the referee and the battle step read, and adds it to
/// Players. The first player stands on the left, the second on the right.
/// </summary>
public class PlayerIsConnectedHandler : GameEventHandlerWrapper
{
    private readonly BSParticipantInfo _participants;

    /// <summary>
    /// With participants, a fighter takes the nickname its participant argument holds; without, its player id.
    /// </summary>
    public PlayerIsConnectedHandler(IGameEventHandler childHandler, BSParticipantInfo participants) : base(childHandler)
    {
        _participants = participants;
    }

    protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
    {
        var e = gameEvent as PlayerIsConnectedTFEvent;
        var players = (Players)gameData.GetData<Players>();

        if (e == null || players == null || players.Has(e.PlayerId))
            return;

        var type = (CharacterType)Enum.Parse(typeof(CharacterType), e.Attributes["CharacterType"].ToString());
        var participant = _participants != null ? _participants.GetParticipant(e.PlayerId) : null;
        string nickname = participant != null ? participant.Data.Nickname : e.PlayerId;

        IFighter fighter = new Fighter(e.PlayerId, new FighterData(nickname, Team.I.GetCrewman(type).Clone(LevelsConfig.I.GetLevelsFor(type).GetLevelByNumber(0), e.Avatar, e.Aura)));
        fighter = new FighterPhase(fighter);
        fighter = new FighterDirection(players.NumberOfPlayers == 0 ? DirectionType.Left : DirectionType.Right, fighter);
        fighter = new FighterRage(new RACDamage(new RACCore()), fighter);
        fighter = new FighterCheckPoint(fighter);
        fighter = new FighterSerialComboClient(4f, fighter, CombosCollection.I.GetCombos(type));
        fighter = new FighterDefence(5f, fighter);

        players.AddPlayer(fighter);
    }
}

using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Saver;
using UnityEngine;

/// <summary>
/// The server's counterpart of InitGameForClientStep: reads the configurations its fighters and referee use, as
/// Game does on a client, and tells the matcher (when it has one) where the battle runs.
/// </summary>
public class InitGameForServerStep : GameStep
{
    private readonly com.VelteRel.Matching.Matching _matching;

    public InitGameForServerStep(IGameData gameData, com.VelteRel.Matching.Matching matching) : base(gameData)
    {
        _matching = matching;
    }

    public override void Start(SendEvent sendEvent)
    {
        SaveManager.I.Init(new PlayerPrefsSaver(), new PlayerPrefsSaver());
        // Each config is a TextAsset under Resources/Configurations; a missing one makes Read
        // throw NullReferenceException on .text.
        LevelsConfig.I.Read(Read("Levels"));
        Team.I.Read(Read("Characters"));
        DamagesConfig.I.Read(Read("Damages"));
        ImpactsConfig.I.Read(Read("Impacts"));
        ActionDurationConfig.I.Read(Read("ActionDuration"));

        // Without a matcher, nobody is told where this battle runs.
        if (_matching != null)
        {
            // GetInfo returns a base type, hence the casts.
            var server = (BSBaseServerInfo) com.VelteRel.BattleServer.BSManager.ServerInfo.GetInfo<BSBaseServerInfo>();
            var map = (BSMapInfo) com.VelteRel.BattleServer.BSManager.ServerInfo.GetInfo<BSMapInfo>();
            _matching.ServerStarted(server.BattleId, server.Host, server.Port, map.Map);
        }

        // Finishes synchronously inside Start, so Update has nothing to do.
        OnFinished();
    }

    private static string Read(string configuration)
    {
        return ((TextAsset)Resources.Load("Configurations/" + configuration, typeof(TextAsset))).text;
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId { get { return "InitGameForServerStep"; } }
}

/*
 * Configures the battle server from command-line arguments and, once setup succeeds, runs one
 * battle over the server module. Start builds typed argument objects, links them into a chain of
 * server info records given to BSManager, and registers three lifecycle steps whose Finished
 * events all go to OnStepFinished. A failed step quits the application. Success of the last step
 * calls StartBattle, which builds the game data chain, the event handler chain and the game steps,
 * and hands them to a BSServerController. Update then ticks that controller every frame until the
 * optional time limit quits the server.
 */
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Handlers;
using com.VelteRel.Games.TribalFight.Steps;
using com.VelteRel.Net.Parse;
using UnityEngine;

namespace com.VelteRel.BattleServer
{
    /// <summary>
    /// Script of the server scene: reads the command line into the server info chain and runs the
    /// lifecycle steps. An argument is its name followed by its value, e.g. port7777. Once the port is open it
    /// runs the battle over the server module's connections.
    /// </summary>
    [RequireComponent(typeof(UnityNetServerModule))]
    public class BSServerStart : MonoBehaviour
    {
        /// <summary>
        /// Kept as fields so StartBattle can check, after parsing, whether both participant values
        /// were given.
        /// </summary>
        private BSStringArgument _participantJson1;
        private BSStringArgument _participantJson2;
        /// <summary>
        /// Kept so StartBattle can hand the participant info to PlayerIsConnectedHandler.
        /// </summary>
        private BSParticipantInfo _participants;
        /// <summary>
        /// Null until StartBattle runs, and set back to null when the time limit ends the server;
        /// Update does nothing while it is null.
        /// </summary>
        private BSServerController _gameController;
        /// <summary>
        /// Seconds compared against Time.time; 0 means no limit.
        /// </summary>
        private int _serverTimeLife;

        void Start()
        {
            var port = new BSIntArgument("port", new BSArgumentValidatorDefault("Argument port must be a positive number, not {0}."));
            var participants = new BSIntArgument("numberOfParticipants", new BSArgumentValidatorDefault("Argument numberOfParticipants must be a positive number, not {0}."), 2);
            var logFileName = new BSStringArgument("logFileName", new BSArgumentValidatorDefault("Argument logFileName is not set."));
            var logPath = new BSStringArgument("logPath", new BSArgumentValidatorDefault("Argument logPath is not set."));
            var battleId = new BSStringArgument("battleId", null, "");
            var host = new BSStringArgument("host", null, "127.0.0.1");
            var matcherUri = new BSStringArgument("matcherUri", null, "");
            var serverTimeLife = new BSIntArgument("serverTimeLife", null);
            var map = new BSStringArgument("map", null, "");
            var betId = new BSStringArgument("betId", null, "");
            var betValue = new BSIntArgument("betValue", null);
            var code = new BSStringArgument("code", null, "");
            // The same argument objects are stored in fields so StartBattle can read their parsed
            // Value later.
            var participantJson1 = _participantJson1 = new BSStringArgument("participantJson1", null, "");
            var participantJson2 = _participantJson2 = new BSStringArgument("participantJson2", null, "");

            // The records nest with BSBaseServerInfo innermost, and GetInfo<T> later finds each
            // one by its type. The chain is registered before any step runs.
            BSManager.SetServerInfoData(_participants =
                new BSParticipantInfo(participantJson1, participantJson2,
                new BSCodeInfo(code,
                new BSBetInfo(betId, betValue,
                new BSMapInfo(map,
                new BSServerTimeLifeInfo(serverTimeLife,
                new BSMatchreInfo(matcherUri,
                new BSLogInfo(logFileName, logPath,
                new BSBaseServerInfo(battleId, host, port, participants)))))))));

            // BSManager is given the steps in this order: parse the arguments, then set up
            // logging, then initialize the server.
            var steps = new IBSLifecycleStep[]
            {
                new BSParseArgumentsStep(new BSBaseArgument[]
                {
                    battleId, host, port, participants, logFileName, logPath, matcherUri, serverTimeLife,
                    map, betId, betValue, code, participantJson1, participantJson2
                }, new BSReaderCommandLineArgumentsDefault()),
                new BSInitLogStep(),
                new BSInitializeServerStep()
            };

            foreach (var step in steps)
            {
                // A per-iteration copy, so each handler reports its own step whatever the
                // compiler's foreach capture rules.
                var current = step;
                // isLast compares references with the final array entry, so only the server
                // initialization step's success starts the battle.
                current.Finished += (sender, e) => OnStepFinished(current, current == steps[steps.Length - 1]);
            }

            BSManager.SetLifecicleSteps(steps);
            BSManager.Start();
        }

        /// <summary>
        /// Any failed step quits the application. A successful step that is not the last one needs
        /// nothing here.
        /// </summary>
        private void OnStepFinished(IBSLifecycleStep step, bool isLast)
        {
            if (step.IsError)
            {
                UnityEngine.Debug.LogError("Battle server stopped: " + step.ErrorMessage);
                Application.Quit();
            }
            else if (isLast)
            {
                UnityEngine.Debug.Log("Battle server lifecycle finished.");
                StartBattle();
            }
        }

        /// <summary>
        /// The server's half of the client pipeline: waits for the players' fighters, then for their ready reports,
        /// runs the battle and reports its end.
        /// </summary>
        private void StartBattle()
        {
            // An empty matcherUri, the default, leaves matching null; EndServerStep then quits
            // without reporting a result.
            var matcherUri = ((BSMatchreInfo)BSManager.ServerInfo.GetInfo<BSMatchreInfo>()).MatcherUri;
            Matching.Matching matching = null;
            if (!string.IsNullOrEmpty(matcherUri))
            {
                // The web controller's logger sets up the client's logging (InitLog); the server keeps its own.
                var log = Privanor.LogManager.Configuration;
                UnityWebController.SetBaseUrl(matcherUri);
                Privanor.LogManager.Configuration = log;
                matching = new Matching.Matching(UnityWebController.WebController);
            }

            // Each data link wraps the previous one. GetData<T> finds a link by type, so the steps
            // reach Players or ReadyPlayersData wherever they sit in the chain.
            IGameData data = new Players();
            data = new CommandQueueData(data);
            data = new RefereeData(data);
            data = new ReadyPlayersData(data);

            // Handlers wrap the same way. PlayerIsConnectedHandler receives the participant info
            // only when both participant values are non-empty, and null otherwise.
            IGameEventHandler handler = new CommandEventHandler();
            // The participants' nicknames, when the matcher gave both participants.
            bool hasParticipants = _participantJson1.Value != "" && _participantJson2.Value != "";
            handler = new PlayerIsConnectedHandler(handler, hasParticipants ? _participants : null);
            handler = new PlayerIsReadyHandler(handler);

            // The participant count, 2 by default. Both waiting steps wait for exactly this
            // number.
            int participants = ((BSBaseServerInfo)BSManager.ServerInfo.GetInfo<BSBaseServerInfo>()).NumberOfParticipants;
            // The steps, in order: initialize, wait for the fighters, wait for the ready reports,
            // fight, then report the end and quit.
            var steps = new IGameStep[]
            {
                new InitGameForServerStep(data, matching),
                new WaitingForPlayersConnectedStep(data, participants),
                new WaitingForPlayersReadyStep(data, participants),
                new BattleStep(data),
                new EndServerStep(data, matching)
            };
            // Read here so that Update can enforce the limit.
            _serverTimeLife = ((BSServerTimeLifeInfo)BSManager.ServerInfo.GetInfo<BSServerTimeLifeInfo>()).ServerTimeLife;
            _gameController = new BSServerController(data, handler, steps, new GameParser(new NetSerializer()));
            _gameController.StartGame();
        }

        /// <summary>
        /// Drives the battle; serverTimeLife (seconds, none when 0) ends a server whose battle has not finished.
        /// </summary>
        void Update()
        {
            if (_gameController == null)
                return;

            _gameController.Update(Time.deltaTime);

            // Time.time counts from application start, so the limit also covers setup and waiting.
            // For example, with serverTimeLife 600 the server quits on the first frame at or after
            // 600 seconds, even mid-battle.
            if (_serverTimeLife > 0 && Time.time >= _serverTimeLife)
            {
                UnityEngine.Debug.LogError("Battle server stopped: its time life of " + _serverTimeLife + " seconds ran out.");
                // Cleared so the controller is not ticked again while the quit takes effect.
                _gameController = null;
                Application.Quit();
            }
        }
    }
}

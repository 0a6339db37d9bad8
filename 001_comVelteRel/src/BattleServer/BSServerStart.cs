using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using UnityEngine;

namespace com.VelteRel.BattleServer
{
    /// <summary>
    /// Script of the server scene: reads the command line into the server info chain and runs the
    /// lifecycle steps. An argument is its name followed by its value, e.g. port7777.
    /// </summary>
    [RequireComponent(typeof(UnityNetServerModule))]
    public class BSServerStart : MonoBehaviour
    {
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
            var participantJson1 = new BSStringArgument("participantJson1", null, "");
            var participantJson2 = new BSStringArgument("participantJson2", null, "");

            BSManager.SetServerInfoData(
                new BSParticipantInfo(participantJson1, participantJson2,
                new BSCodeInfo(code,
                new BSBetInfo(betId, betValue,
                new BSMapInfo(map,
                new BSServerTimeLifeInfo(serverTimeLife,
                new BSMatchreInfo(matcherUri,
                new BSLogInfo(logFileName, logPath,
                new BSBaseServerInfo(battleId, host, port, participants)))))))));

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
                var current = step;
                current.Finished += (sender, e) => OnStepFinished(current, current == steps[steps.Length - 1]);
            }

            BSManager.SetLifecicleSteps(steps);
            BSManager.Start();
        }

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
            }
        }
    }
}

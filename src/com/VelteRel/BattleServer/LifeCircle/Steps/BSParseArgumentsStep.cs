/*
 * Reads the command line into the given arguments and then validates each one, finishing
 * synchronously inside Start. Success raises Finished; any exception from reading or validating
 * ends the step with that exception's message.
 */
using System;
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.Debug;
using Privanor;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    public class BSParseArgumentsStep : BSBaseLifecycleStep
    {
        private readonly Logger logger = LogManager.GetLogger("ParseArgumentsStep");
        private readonly BSBaseArgument[] _arguments;
        private readonly IBSReaderCommandLineArgs _readerCommandLineArgs;

        public BSParseArgumentsStep(BSBaseArgument[] arguments, IBSReaderCommandLineArgs readerCommandLineArgs)
        {
            _arguments = arguments;

            // A null reader fails here at construction. With the default reader, a null argument
            // array fails only later inside Start, where the resulting exception becomes the step
            // error.
            if (readerCommandLineArgs == null)
                throw new Exception("BSParseArgumentsStep parametor ReaderCommandLineArgs is not set");
            
            _readerCommandLineArgs = readerCommandLineArgs;
        }

        public override void Start()
        {
            try
            {
                _readerCommandLineArgs.Read(_arguments);
                Validate();
            }
            catch (Exception e)
            {
                FinishWithError(e.Message);
                return;
            }

            OnFinished();
        }

        private void Validate()
        {
            // Validation runs in array order and stops at the first argument whose validator
            // throws.
            for (int i = 0; i < _arguments.Length; i++)
            {
                _arguments[i].Validate();
            }
        }

        public override string StepId { get { return "ParseArguments"; } }
    }
}

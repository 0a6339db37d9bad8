/*
 * Rejects null or empty strings, and integers of zero or less. On rejection it logs the stored
 * message to both the logger and DebugManager, then throws it as an exception.
 */
using System;
using com.VelteRel.Debug;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
    public class BSArgumentValidatorDefault : IBSArgumentValidator
    {
        private readonly string _nameExaption;
        private Privanor.Logger _logger = Privanor.LogManager.GetLogger("BSArgumentValidatorDefault");
        
        public BSArgumentValidatorDefault(string nameExaption)
        {
            _nameExaption = nameExaption;
        }
        
        public void Validate(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                _logger.Error(_nameExaption);
                DebugManager.Log(_nameExaption);
                throw new Exception(_nameExaption);
            }
        }

        public void Validate(int value)
        {
            if(value <= 0)
            {
                _logger.Error(_nameExaption);
                DebugManager.Log(_nameExaption);
                // Only the thrown message is formatted with the value. A message holding "{0}"
                // therefore shows, for example, "-5" in the exception but the raw placeholder in
                // both logs.
                throw new Exception(string.Format(_nameExaption, value));
            }
        }
    }
}

/*
 * Offers every token of the process command line, including the program path that comes first, to
 * every argument. A later matching token overwrites the value set by an earlier one.
 */
using System;

namespace com.VelteRel.BattleServer
{
    public class BSReaderCommandLineArgumentsDefault : IBSReaderCommandLineArgs
    {
        public void Read(CommandLineArguments.BSBaseArgument[] arguments)
        {
            if (arguments == null)
                return;
            
            string[] commandLine = Environment.GetCommandLineArgs();

            foreach (string arg in commandLine)
            {
                for (int i = 0; i < arguments.Length; i++)
                {
                    arguments[i].ReadArgument(arg);
                }
            }
        }
    }
}

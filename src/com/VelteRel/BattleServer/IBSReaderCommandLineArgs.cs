/*
 * Fills the given argument objects from the process's command line.
 */
namespace com.VelteRel.BattleServer
{
    public interface IBSReaderCommandLineArgs
    {
        void Read(CommandLineArguments.BSBaseArgument[] arguments);
    }
}

/*
 * Checks a parsed argument value, with one overload per value type.
 */
namespace com.VelteRel.BattleServer.CommandLineArguments
{
    public interface IBSArgumentValidator
    {
        void Validate(string value);

        void Validate(int value);
    }
}

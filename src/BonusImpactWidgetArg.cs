/*
 * Wraps a command array as the Sequence that BonusImpactWidget reads.
 */
using com.VelteRel.Games.TribalFight;

public class BonusImpactWidgetArg : IBonusImpactWidgetArg
{
    private readonly CommandType[] _commands;

    public BonusImpactWidgetArg(CommandType[] commands)
    {
        // Only the array reference is kept, so later changes to the caller's array show through
        // Sequence.
        _commands = commands;
    }

    public CommandType[] Sequence
    {
        get { return _commands; }
    }
}

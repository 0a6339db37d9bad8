using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// An order to one fighter, made by CommandFactory from a command name and run by Execute, at once
/// or later through an Invoker.
/// </summary>
public abstract class Command
{
    protected readonly IFighter Receiver;

    protected Command(IFighter receiver)
    {
        Receiver = receiver;
    }

    public abstract void Execute();
}

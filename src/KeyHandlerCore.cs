/*
 * Innermost handler of the key chain, and owner of the fighter, Invoker and command factory that
 * the wrappers read through their child. When the fighter is not busy and the key is Down, it runs
 * the key's command directly, not through the Invoker. Reset clears the Invoker's queue.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using JetBrains.Annotations;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// доботчик простой комманд
/// </summary>
public class KeyHandlerCore : IKeyHandler {

    public KeyHandlerCore([NotNull] IFighter fighter, [NotNull] Invoker invoker, [NotNull] ICommandFactory commandFactory) {

        Fighter = fighter;
        Invoker = invoker;
        CommandFactory = commandFactory;
    }

    public IFighter Fighter { get; private set; }

    public Invoker Invoker { get; private set; }

    public ICommandFactory CommandFactory { get; private set; }

    public void Handle(IKey key) {

        if (Fighter.IsBusy == false && key.State == KeyState.Down) {
            Command cmd = CommandFactory.CreateCommand(key.Data.Command, Fighter);
            cmd.Execute();
        }
    }

    public void Reset() {

        Invoker.Clear();
    }
}

/*
 * Chain link for the key with Id "throw": on its Down state it queues and runs the key's command
 * through the Invoker.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Обработка бросковых ключей.
/// </summary>
public class KeyThrowHandler : KeyHandlerWrapper {

    private bool _isSubscribed;

    public KeyThrowHandler(IKeyHandler child) : base(child) {

    }

    protected override void Handler(IKey key) {

        // Throws are allowed only at zero distance against an opponent with an activated Defence;
        // any other case drops the key without passing it on.
        if (DistanceManager.I.Distance != 0 || Fighters.I.GetOpponentFor(Fighter).HasComponent<Defence>() == false || Fighters.I.GetOpponentFor(Fighter).GetComponent<Defence>().IsActivated == false) {
            return;
        }

        if (key.State == KeyState.Down) {
            Invoker.Add(CommandFactory.CreateCommand(key.Data.Command, Fighter));
            Invoker.Invoke();
        }
    }

    protected override void Cancel() {

    }

    protected override bool CanHandle(IKey key) {

        return key != null && key.Data.Id == "throw";
    }

    protected override void OnFreedHandler(IFighter fighter) {

    }
}

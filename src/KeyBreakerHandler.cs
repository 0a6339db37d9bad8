/*
 * Chain link that takes the key with Id "breaker" and, on its Down state, queues and runs the
 * key's command through the shared Invoker.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Обработчик брейкера.
/// </summary>
public class KeyBreakerHandler : KeyHandlerWrapper {

    private bool _isSubscribed;

    public KeyBreakerHandler(IKeyHandler child) : base(child) {

    }

    protected override void Handler(IKey key) {

        // The key is dropped if the fighter lacks an activated Breaker or is in the Hp,
        // DestroyBlock, Knockouted or RemoveBlock action; it is not passed on to the next handler.
        if (Fighter.Root.HasComponent<Breaker>() == false || Fighter.Root.GetComponent<Breaker>().IsActivated == false || Fighter.Action == ActionType.Hp || Fighter.Action == ActionType.DestroyBlock || Fighter.Action == ActionType.Knockouted || Fighter.Action == ActionType.RemoveBlock) {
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

        return key != null && key.Data.Id == "breaker";
    }

    protected override void OnFreedHandler(IFighter fighter) {

    }
}

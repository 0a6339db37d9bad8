/*
 * Chain link that claims every composite key. When the fighter is not busy and the key is Down, it
 * builds the key's command through the factory and executes it directly.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Обработчик составных кнопок. Комбо атаки оперирует от составных ключей.
/// </summary>
public class KeyCompositeHandler : KeyHandlerWrapper {

    private bool _isSubscribed;

    public KeyCompositeHandler(IKeyHandler child) : base(child) {

    }

    protected override void Handler(IKey key) {

        if (Fighter.IsBusy == false && key.State == KeyState.Down) {
            Command cmd = CommandFactory.CreateCommand(key.Data.Command, Fighter);
            cmd.Execute();
        }
    }

    protected override void Cancel() {

    }

    protected override bool CanHandle(IKey key) {

        // Selection is by key type, not Id, so composite keys stop here in every state.
        return key != null && key.Data.Type == KeyData.KeyType.Composite;
    }

    protected override void OnFreedHandler(IFighter fighter) {

    }
}

/*
 * Chain link for the key with Id "defence". A Down state runs a DefenceOnCommand and an Up state
 * runs a DefenceOffCommand for the fighter, with no busy check, so guarding lasts while the key is
 * held.
 */
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Обработчик кнопки защиты.
/// </summary>
public class KeyDefenceHandler : KeyHandlerWrapper {

    public KeyDefenceHandler(IKeyHandler child)
        : base(child) {

    }
    protected override void Handler(IKey key) {

        Defence defence = Fighter.Root.GetComponent<Defence>();
        if (key.State == KeyState.Down || key.State == KeyState.Up) {

            if (key.State == KeyState.Up) {

                DefenceOffCommand command = new DefenceOffCommand(Fighter);
                command.Execute();
            }

            if (key.State == KeyState.Down) {
                DefenceOnCommand command = new DefenceOnCommand(Fighter);
                command.Execute();
            }
        }
    }

    protected override void Cancel() {

    }

    protected override bool CanHandle(IKey key) {

        // Every other key, composite ones included, goes on to the next handler.
        return key != null && key.Data.Id == "defence";
    }

    protected override void OnFreedHandler(com.VelteRel.Games.TribalFight.Data.Fighter.IFighter fighter) {

    }
}

/*
 * Chain link for the "left" and "right" keys while defence is off. When the fighter is not busy
 * and the key is Down, it queues and runs the key's move command and, outside the tutorial,
 * subscribes to the fighter's OnFreed. On Up it unsubscribes and executes "MoveStop". Each time
 * the fighter is freed after a move, the stored key's command runs again, so holding a direction
 * keeps the fighter moving.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using System;

/// <summary>
/// Обработчик кнопок направлений(влево, вправо) на клавиатуре обрабатывает движения персонажа.
/// </summary>
public class KeyMoveHandler : KeyHandlerWrapper {

    private IKey _key;
    private bool _tutorial;

    public KeyMoveHandler(IKeyHandler child, bool tutorial = false)
        : base(child) {

        _tutorial = tutorial;
    }

    protected override void Handler(IKey key) {

        if ((object)_key != (object)key.Data) {
            _key = key;
            Unsubscribe();
        }

        if (key.State == KeyState.Down && Fighter.IsBusy == false) {
            if (key.State == KeyState.Down && _tutorial == false)
                Subscribe();

            Invoker.Add(CommandFactory.CreateCommand(key.Data.Command, Fighter));
            Invoker.Invoke();
        }

        if (key.State == KeyState.Up) {
            Unsubscribe();
            Command cmd = CommandFactory.CreateCommand("MoveStop", Fighter);
            cmd.Execute();
        }
    }

    protected override void Cancel() {

        Unsubscribe();
    }

    protected override bool CanHandle(IKey key) {

        // While defence is active, direction keys go to the next handler, and Cancel drops the
        // freed subscription.
        return key != null && (key.Data.Id == "left" || key.Data.Id == "right") && !Fighter.GetComponent<Defence>().IsActivated;
    }

    protected override void OnFreedHandler(IFighter fighter) {

        // A freed fighter whose last action name lacks "Move" is stopped and unsubscribed.
        if (fighter.LastAction.ToString().Contains("Move") == false) {

            Unsubscribe();
            Command cmd = CommandFactory.CreateCommand("MoveStop", Fighter);
            cmd.Execute();
            return;
        }

        Command command = CommandFactory.CreateCommand(_key.Data.Command, fighter);
        command.Execute();
    }
}

/*
 * Base for the links of the key handler chain. Handle runs this link's Handler when CanHandle
 * accepts the key; otherwise it calls Cancel and passes the key to the child, so a key moves down
 * the chain until a link claims it. Fighter, Invoker and CommandFactory are read through the child
 * chain down to the core handler.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// основа обработчика ключей
/// </summary>
public abstract class KeyHandlerWrapper : IKeyHandler {

    private IKeyHandler _child;
    private bool _isSubscribed;

    protected abstract void Handler(IKey key);

    protected abstract void Cancel();

    protected abstract bool CanHandle(IKey key);

    protected abstract void OnFreedHandler(IFighter fighter);

    public KeyHandlerWrapper(IKeyHandler child) {

        _child = child;
    }

    public IFighter Fighter {
        get { return _child.Fighter; }
    }

    public Invoker Invoker {
        get { return _child.Invoker; }
    }

    public ICommandFactory CommandFactory {
        get { return _child.CommandFactory; }
    }

    public void Handle(IKey key) {

        if (CanHandle(key)) {
            Handler(key);
        }
        else {
            Cancel();
            _child.Handle(key);
        }
    }

    public virtual void Reset() {

        _child.Reset();
    }

    protected void Subscribe() {

        // The flag keeps OnFreedHandler attached at most once, and Unsubscribe detaches it only
        // while it is attached.
        if (Fighter != null && !_isSubscribed) {

            _isSubscribed = true;
            Fighter.OnFreed += OnFreedHandler;
        }
    }

    protected void Unsubscribe() {

        if (Fighter != null && _isSubscribed) {

            _isSubscribed = false;
            Fighter.OnFreed -= OnFreedHandler;
        }
    }
}

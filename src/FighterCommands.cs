using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Runs the fighter's action component T, such as WeakPunch or Fireball.
/// </summary>
public class ActionCommand<T> : Command where T : FighterAction
{
    public ActionCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Receiver.Root.GetComponent<T>().Do();
    }
}

/// <summary>
/// Moves come to nothing until Move has been activated, when the fighter is first unlocked.
/// </summary>
public class MoveForwardCommand : Command
{
    public MoveForwardCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Move move = Receiver.Root.GetComponent<Move>();
        if (move.IsActivated)
        {
            move.Forward();
        }
    }
}

public class MoveBackwardCommand : Command
{
    public MoveBackwardCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Move move = Receiver.Root.GetComponent<Move>();
        if (move.IsActivated)
        {
            move.Backward();
        }
    }
}

public class MoveStopCommand : Command
{
    public MoveStopCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Receiver.Root.GetComponent<Move>().Stop();
    }
}

public class DefenceOnCommand : Command
{
    public DefenceOnCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Defence defence = Receiver.Root.GetComponent<Defence>();
        defence.On();
        defence.Do();
    }
}

public class DefenceOffCommand : Command
{
    public DefenceOffCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Defence defence = Receiver.Root.GetComponent<Defence>();
        defence.Off();
        defence.Do();
    }
}

/// <summary>
/// Plays one element of a combo through the fighter's ComboAbility.
/// </summary>
public class ComboCommand : Command
{
    private readonly ComboElement _element;

    public ComboCommand(IFighter receiver, ComboElement element) : base(receiver)
    {
        _element = element;
    }

    public override void Execute()
    {
        ComboAbility combo = Receiver.Root.GetComponent<ComboAbility>();
        combo.SetCombo(_element);
        combo.Do();
    }
}

/// <summary>
/// A broken key sequence drops the combo in progress.
/// </summary>
public class ComboFailCommand : Command
{
    public ComboFailCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Receiver.Root.GetComponent<ComboAbility>().Clear();
    }
}

/// <summary>
/// The "empty" key: the fighter waits for the Empty action's duration, then is freed as after any action.
/// </summary>
public class EmptyCommand : Command
{
    public EmptyCommand(IFighter receiver) : base(receiver)
    {
    }

    public override void Execute()
    {
        Receiver.Root.DoAction(new ActionData(ActionType.Empty,
            new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(ActionType.Empty, null))));
    }
}

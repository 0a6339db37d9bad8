using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Makes the command a key or a sequence key names (Configurations/Keys, Configurations/SequenceKeys).
/// A combo element is named "comboId:index", as in Configurations/Combos.
/// </summary>
public class CommandFactory : ICommandFactory
{
    public Command CreateCommand(string commandName, IFighter reciever)
    {
        // Names are matched exactly, case included.
        switch (commandName)
        {
            case "MoveForward":
                return new MoveForwardCommand(reciever);
            case "MoveBackward":
                return new MoveBackwardCommand(reciever);
            case "MoveStop":
                return new MoveStopCommand(reciever);
            case "WeakPunch":
                return new ActionCommand<WeakPunch>(reciever);
            case "Biff":
                return new ActionCommand<Biff>(reciever);
            case "Throw":
                return new ActionCommand<Throw>(reciever);
            case "Breaker":
                return new ActionCommand<Breaker>(reciever);
            case "Fireball":
                return new ActionCommand<Fireball>(reciever);
            case "CompositeStrike1":
                return new ActionCommand<CompositeStrike1>(reciever);
            case "CompositeStrike2":
                return new ActionCommand<CompositeStrike2>(reciever);
            case "CompositeStrike3":
                return new ActionCommand<CompositeStrike3>(reciever);
            case "CompositeStrike4":
                return new ActionCommand<CompositeStrike4>(reciever);
            case "DefenceOn":
                return new DefenceOnCommand(reciever);
            case "DefenceOff":
                return new DefenceOffCommand(reciever);
            case "ComboFail":
                return new ComboFailCommand(reciever);
            case "Empty":
                return new EmptyCommand(reciever);
        }

        // Any other name is read as "comboId:index"; only the first combo with that id is
        // searched.
        string[] element = commandName.Split(':');
        ComboData[] combos = CombosConfig.I.GetByComboId(element[0]);
        // No colon, extra colons, an unknown id or a missing index all end in the
        // ArgumentException; a non-numeric index throws FormatException from int.Parse first.
        if (element.Length == 2 && combos.Length != 0 && combos[0].Get(int.Parse(element[1])) != null)
        {
            return new ComboCommand(reciever, combos[0].Get(int.Parse(element[1])));
        }

        throw new ArgumentException("Unknown command " + commandName);
    }
}

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;

/// <summary>
/// The strong blow, the counterpart of WeakPunch.
/// </summary>
public class Biff: FighterAction
{
    public Biff(IFighter childHandler)
        :base(childHandler)
    { }

    public override void Do()
    {
        // The same ActionType.StrongPunch names the action and looks up its animation.
        DoAction(new ActionData(ActionType.StrongPunch, new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(ActionType.StrongPunch, null))));
    }
}

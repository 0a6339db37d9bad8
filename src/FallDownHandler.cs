/*
 * Consumes any action whose animation AnimationsWithOffsetBackward reports as having an offset, so
 * such actions never reach the child handler.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Actions;

public class FallDownHandler: ActionHandlerWrapper
{
    public FallDownHandler(IActionHandler child)
        :base(child)
    { }

    // --
    protected override bool Handler(IFighter fighter, ActionData actionData)
    {
        // Null action data, or data without an animation attribute, is passed on.
        if (actionData != null && actionData.GetAttribute<AttributeAnimation>() != null && AnimationsWithOffsetBackward.I.HasOffset(actionData.GetAttribute<AttributeAnimation>().Animation))
        {
            if (!DistanceManager.I.IsEnd( fighter )) 
            {
            }

            return true;
        }
        return false;
    }
}

/*
 * Movement wrapper. Forward and Backward record that the fighter is moving and in which direction,
 * then perform the matching move action with the config's default animation. Stop only resets that
 * state.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using UnityEngine;

public class Move : FighterWrapper
{
    public Move(IFighter childHandler)
        :base(childHandler)
    { }

    public bool IsActivated { get; private set;}
    
    public bool IsMoving { get; private set;}
    public DirectionType Direction { get; private set;}

    /// <summary>
    /// None is the direction while not moving, as set by Stop.
    /// </summary>
    public enum DirectionType
    {
        None,
        Forward,
        Backward
    }
    
    // --
    public void Forward()
    {       
        IsMoving = true;
        Direction = DirectionType.Forward;
        
        DoAction(new ActionData(ActionType.MoveForward, 
                                new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(ActionType.MoveForward, null))));
    }

    public void Backward()
    {
        IsMoving = true;
        Direction = DirectionType.Backward;
        DoAction(new ActionData(ActionType.MoveBackward, 
                                new AttributeAnimation(ActionAnimationRelationsConfig.I.GetAnimation(ActionType.MoveBackward, null))));
    }

    /// <summary>
    /// Sends no action; it only clears IsMoving and the direction.
    /// </summary>
    public void Stop()
    {
        IsMoving = false;
        Direction = DirectionType.None;
    }

    /// <summary>
    /// Sets IsActivated, which no other member of this class changes.
    /// </summary>
    public void Activate()
    {
        IsActivated = true;
    }

}

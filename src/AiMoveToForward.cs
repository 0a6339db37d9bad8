/*
 * Forward-movement state; Input runs AiState.Handler with MoveToForward key weights.
 */
using com.VelteRel.Utils;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class AiMoveToForward : AiState
{
    public AiMoveToForward() : base(AiStateType.MoveToForward)
    { }

    public override void Input()
    {
        Handler();
    }
}

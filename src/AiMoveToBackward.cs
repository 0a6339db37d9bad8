/*
 * Backward-movement state; Input runs the shared AiState.Handler, which weights keys by this state
 * type.
 */
using com.VelteRel.Utils;
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class AiMoveToBackward : AiState
{
    public AiMoveToBackward() : base(AiStateType.MoveToBackward)
    { }

    public override void Input()
    {
        Handler();
    }
}

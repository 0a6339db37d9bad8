/*
 * Idle state, also the factory's fallback; Input runs AiState.Handler with Idle weights.
 */
using UnityEngine;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class AiIdle : AiState
{
    public AiIdle() : base(AiStateType.Idle)
    { }

    public override void Input()
    {
        Handler();
    }
}

/*
 * DefenceDamage state; Input runs AiState.Handler with weights built for this state type.
 */
using UnityEngine;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class AiDefenceDamage : AiState
{
    public AiDefenceDamage() : base(AiStateType.DefenceDamage)
    { }

    public override void Input()
    {
        Handler();
    }
}

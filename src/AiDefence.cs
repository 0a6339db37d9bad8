/*
 * Defence state; Input runs AiState.Handler, whose key weights use the Defence type.
 */
using UnityEngine;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class AiDefence : AiState
{
    public AiDefence() : base(AiStateType.Defence)
    { }

    public override void Input()
    {
        Handler();
    }
}

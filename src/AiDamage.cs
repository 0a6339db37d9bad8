/*
 * Damage state; Input hands the whole key choice to AiState.Handler, weighted for Damage.
 */
using com.VelteRel.Utils;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class AiDamage : AiState
{
    public AiDamage() : base(AiStateType.Damage)
    { }

    public override void Input()
    {

        Handler();
    }
}

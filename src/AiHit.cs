/*
 * Hit state; Input hands the key choice to AiState.Handler using the Hit type.
 */
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;


public class AiHit : AiState
{
    public AiHit() : base(AiStateType.Hit)
    { }

    public override void Input()
    {
        Handler();
    }
}

/*
 * Combo state: each Input call runs the shared weighted key choice from AiState.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class AiCombo : AiState
{
    public AiCombo() : base(AiStateType.Combo)
    { }

    public override void Input()
    {
        Handler();
    }
}

/*
 * Maps each AI state type to a new instance of its state class, a fresh object per call.
 */
using com.VelteRel.Games.TribalFight;
public class AiStateFactory : IAiStateFactory
{
    public AiState CreateState(AiState.AiStateType state)
    {
        switch (state)
        {
            case AiState.AiStateType.Idle: return new AiIdle();
            case AiState.AiStateType.MoveToForward: return new AiMoveToForward();
            case AiState.AiStateType.MoveToBackward: return new AiMoveToBackward();
            case AiState.AiStateType.Hit: return new AiHit();
            case AiState.AiStateType.Combo: return new AiCombo();
            case AiState.AiStateType.Defence: return new AiDefence();
            case AiState.AiStateType.DefenceDamage: return new AiDefenceDamage();
            case AiState.AiStateType.Damage: return new AiDamage();
        }
        // Any value outside the eight listed types falls back to a new Idle state.
        return new AiIdle();
    }
}

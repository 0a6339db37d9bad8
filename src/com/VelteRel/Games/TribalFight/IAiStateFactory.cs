/*
 * Builds an AiState for a requested AiStateType value.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IAiStateFactory
    {
        AiState CreateState(AiState.AiStateType state);
    }
}

/*
 * Game session control: StartGame, an Update taking a float, SendCommand with an id and
 * CommandOld, FinishRound, ForcedVictory and Destroy.
 */
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight
{
    public interface IGameControllerArg : IParameter
    {        
        void StartGame();
        void Update(float value);        
        void SendCommand(string id, CommandOld command);
        void FinishRound();        
        void ForcedVictory();
        void Destroy();
    }
}

/*
 * Fighter contract that runs commands from an attachable command source and maps each phase type
 * to the kind of command source that phase expects.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.Command
{
  public interface IFighterCommand : IFighter, IPlayer, IParserData
  {
    void Execute();

    void SetCommandSource(ICommandSource commandSource);

    CommandSourceType GetCommandSourceTypeByPhaseType(PhaseType phaseType);
  }
}

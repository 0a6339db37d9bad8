/*
 * Names the four execution stages that can be frozen, from screenplay building to commands.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum ExecutionFrozenType
  {
    BuildScreenplay,
    ReadInputEvent,
    AiCommand,
    Command,
  }
}

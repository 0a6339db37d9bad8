/*
 * Marks any object that exposes a Requirements set.
 */
namespace com.VelteRel.Games.TribalFight.Requirements
{
  public interface IHasRequirements
  {
    Requirements Requirements { get; }
  }
}

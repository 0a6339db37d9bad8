/*
 * Contract for a command source that can be locked, activated, cleared of buffered input and read
 * for its current command.
 */
namespace com.VelteRel.Games.TribalFight.Commands
{
  public interface ICommandSource
  {
    void Lock();

    void Unlock();

    void ClearBuffer();

    void Activate();

    void Deactivate();

    CommandOld Command{ get; }

    bool IsLock{ get; }
  }
}

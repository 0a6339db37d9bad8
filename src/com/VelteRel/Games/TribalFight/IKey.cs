/*
 * Input key with data, current, last and previous KeyState, child keys that can be added or
 * removed, a SetState call, and Check, Reset and a timed Update.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IKey
    {
        KeyData Data { get; }
        KeyState State { get; }
        KeyState LastState { get; }
        KeyState PrevState { get; }
        void Check();
        void Reset();
        void AddKey(IKey key);
        void RemoveKey(IKey key);
        void SetState(KeyState state);
        void Update(float dlTime);
    }
}

/*
 * Immutable snapshot of single-mode progress; readers build a new instance for each response
 * instead of changing one, so a held reference never changes.
 */
namespace com.VelteRel.Games.TribalFight.Single.Data
{
    public class SingleProgressData : IData
    {
        public readonly int Chapter;
        public readonly int Ladder;
        public readonly int Place;
        public readonly int TryRemaining;

        public SingleProgressData(int chapter, int ladder, int place, int tryRemaining)
        {
            Chapter = chapter;
            Ladder = ladder;
            Place = place;
            TryRemaining = tryRemaining;
        }
    }
}

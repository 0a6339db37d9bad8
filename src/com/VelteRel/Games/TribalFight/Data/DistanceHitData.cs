/*
 * Immutable record tying two character types and an action to a distance; the constructor sets all
 * four readonly fields, and nothing can change them afterwards.
 */
namespace com.VelteRel.Games.TribalFight.Data
{
    public class DistanceHitData
    {
        public readonly CharacterType Opponent1;
        public readonly CharacterType Opponent2;
        public readonly ActionType Action;
        public readonly float Distance;

        public DistanceHitData(CharacterType opponent1, CharacterType opponent2, ActionType action, float distance)
        {
            Opponent1 = opponent1;
            Opponent2 = opponent2;
            Action = action;
            Distance = distance;
        }
    }
}

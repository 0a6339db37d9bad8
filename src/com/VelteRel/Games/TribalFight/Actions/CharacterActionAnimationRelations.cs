/*
 * A table row that pairs an action-to-animation mapping with optional owner and opponent keys, all
 * fixed at construction. The shorter constructors fill omitted keys with CharacterType.None, which
 * the AnimationsConverter lookups treat as unkeyed.
 */
namespace com.VelteRel.Games.TribalFight.Actions {
    public class CharacterActionAnimationRelations {
        /// <summary>
        /// None means the row is not tied to a particular owner.
        /// </summary>
        public readonly CharacterType Owner;
        public readonly CharacterType Opponent;
        public readonly ActionAnimationPair Pair;

        public CharacterActionAnimationRelations(CharacterType owner, CharacterType opponent, ActionAnimationPair pair) {
            Owner = owner;
            Opponent = opponent;
            Pair = pair;
        }

        public CharacterActionAnimationRelations(CharacterType owner, ActionAnimationPair pair) {
            Owner = owner;
            Opponent = CharacterType.None;
            Pair = pair;
        }

        public CharacterActionAnimationRelations(ActionAnimationPair pair) {
            Owner = CharacterType.None;
            Opponent = CharacterType.None;
            Pair = pair;
        }
    }
}

/*
 * An action attribute that carries the animation to play for an ActionData.
 */
namespace com.VelteRel.Games.TribalFight.Data.Fighter.Actions
{
    public class AttributeAnimation : IAttribute
    {
        public readonly AnimationActionType Animation;

        public AttributeAnimation(AnimationActionType animation)
        {
            Animation = animation;
        }
    }
}

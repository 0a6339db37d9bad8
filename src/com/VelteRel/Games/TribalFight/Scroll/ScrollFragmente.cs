/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace com.VelteRel.Games.TribalFight.Scroll
{
    public class ScrollFragmente
    {
        public ScrollFragmente()
        {

        }
    }
}

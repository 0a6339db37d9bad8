/*
 * Two fight action kinds: KICK, the default zero value, and HIT.
 */
namespace com.VelteRel.Games.TribalFight
{    
    public enum BoxFightType
    {
        KICK,
        HIT
    }
}

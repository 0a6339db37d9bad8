/*
 * Base-type damage entry identified by an ActionType, which DamagesConfig uses as its lookup key.
 */
namespace com.VelteRel.Games.TribalFight.Data.Damages
{   
    public class DamageBase: Damage
    {
        public readonly ActionType Impact;        

        public DamageBase(ActionType impactAction, float value)
            :base(DamageType.Base, value)
        {
            this.Impact = impactAction;            
        }                  
    }
}

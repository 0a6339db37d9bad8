/*
 * Combo-type damage entry identified by a combo id plus an element index within that combo, the
 * pair DamagesConfig matches on.
 */
namespace com.VelteRel.Games.TribalFight.Data.Damages
{   
    public class DamageCombo: Damage
    {
        public readonly string ComboId;
        public readonly int ComboElementIndex;
        public readonly ActionType Impact;
        
        public DamageCombo(string comboId, int comboElementIndex, float value)
            :base(DamageType.Combo, value)
        {
            this.ComboId = comboId;
            this.ComboElementIndex = comboElementIndex;
        }                  
    }
}

/*
 * Read-only record of result values: experience before and gained, the current level, an amount
 * before and gained, and its currency type. The values are set only by the constructor.
 */
using com.VelteRel;

public class mdl_CharacterResultParams
{
    public mdl_CharacterResultParams(int oldexp, int bonusExp, int cL, int oldValue, int bonusValue, CurrencyType cT)
    {
        this.oldExp = oldexp;
        this.bonusExp = bonusExp;
        this.currentLevel = cL;
        this.oldValue = oldValue;
        this.bonusValue = bonusValue;
        this.currentCurrency = cT;
    }

    public int oldExp { get; private set; }
    public int bonusExp { get; private set; }
    public int currentLevel { get; private set; }
    public int oldValue { get; private set; }
    public int bonusValue { get; private set; }

    public CurrencyType currentCurrency { get; private set; }

}

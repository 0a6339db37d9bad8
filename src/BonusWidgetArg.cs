/*
 * Turns a bonus into the whole number a bonus widget shows, based on how far it has changed from a
 * previous bonus.
 */
using System;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Bonuses;

/// <summary>
/// Represent bonus widget argument class.
/// </summary>
public class BonusWidgetArg : IBonusWidgetArg
{
    private Bonus _bonus;
    private Bonus _prevBonus;
    private int _value;

    public BonusWidgetArg(Bonus bonus, Bonus prevBonus)
    {
        _bonus = bonus;
        _prevBonus = prevBonus;
        // Example: a value of 0.35 over a previous 0.2 gives round(0.15 × 100) = 15. With a null
        // previous bonus, or the same instance, the comparison is against 0. Health then becomes
        // 500 × 15 / 100 = 75.
        _value = (int) Math.Round(Math.Abs(_bonus.Value - (_prevBonus != null && _prevBonus != _bonus ? _prevBonus.Value : 0)) * 100);
        if (_bonus.Type == BonusType.Health)
        {
            this._value = 500 * this._value / 100;
        }
    }

    public float Value
    {
        get
        {
            return _value;
        }
    }
}

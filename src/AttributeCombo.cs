/*
 * Attribute carrying a combo element, set once at construction and exposed as a readonly field.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;

public class AttributeCombo : IAttribute
{
    public readonly ComboElement Combo;

    public AttributeCombo(ComboElement combo)
    {
        Combo = combo;
    }
}

using System;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent bonus widget.
/// </summary>
public class BonusWidget : HasParameter
{
    /// <summary>
    /// Represent bonus type.
    /// </summary>
    public BonusType Type;

    /// <summary>
    /// Represent bonus icon image.
    /// </summary>
    public UISprite Icon;

    /// <summary>
    /// Represent bonus value label.
    /// </summary>
    public UILabel Value;

    /// <summary>
    /// Represents absolut value.
    /// </summary>
    public bool IsAbsolutlyValue;

    /// <summary>
    ///  Gets or sets widget parameter.
    /// </summary>
    public IBonusWidgetArg Parameter
    {
        get
        {
            return (IBonusWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    private void Awake()
    {
        // The icon is chosen from the inspector Type, not from the parameter; other bonus types
        // keep the sprite set in the scene.
        switch (Type)
        {
            case BonusType.Health:
                Icon.spriteName = "health icon";
                break;
            case BonusType.Damage:
                Icon.spriteName = "attack icon";
                break;
            case BonusType.Spell:
                Icon.spriteName = "fireball icon";
                break;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        // Relative bonuses get a leading plus; absolute values are shown bare.
        Value.text = (!IsAbsolutlyValue ? "+" : string.Empty);
        // Attack strength and super kick regeneration are shown as percentages, health as a plain
        // number, e.g. "+25%" or "+125".
        Value.text += (Parameter.Value + ((Type == BonusType.Damage || Type == BonusType.Spell) ? "%" : string.Empty));
    }

    public void Clear()
    {
        // Absolute widgets are blanked rather than showing zero.
        Value.text = (!IsAbsolutlyValue ? "+0" : string.Empty);
    }

    // Use this for initialization
    private new void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}

using System.Collections;

using com.VelteRel;
using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent bonuses widget class.
/// </summary>
public class BonusesWidget : HasParameter
{
    /// <summary>
    /// Represent list of bonus widgets.
    /// </summary>
    public BonusWidget[] BonusWidgets;

    /// <summary>
    /// Represent value indicates that need setting hide widget which value empty.
    /// </summary>
    public bool HideEmpty;

    public IBonusesWidgetArg Parameter
    {
        get
        {
            return (IBonusesWidgetArg) base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // Resets every widget first so types missing from the new bonus set do not keep stale
        // values.
        Clear();

        // Iterates the argument as an enumerable, which yields the current bonus set.
        foreach (Bonus bonuse in (IEnumerable)Parameter)
        {
            foreach (var widget in BonusWidgets)
            {
                if (bonuse.Type == widget.Type)
                {
                    // Each bonus is compared against the previous bonus of the same type so the
                    // widget shows the difference.
                    widget.Parameter = new BonusWidgetArg(bonuse, Parameter.PreviousBonuses != null ? Parameter.PreviousBonuses.GetBonuse(bonuse.Type) : null);
                    // A zero-valued bonus is hidden only when HideEmpty is set; otherwise its
                    // widget is shown even at zero.
                    widget.gameObject.SetActive(HideEmpty && bonuse.Value == 0 ? false : true);
                    // Only the first widget with a matching type receives the bonus.
                    break;
                }
            }
        }
    }

    public void Clear()
    {
        foreach (var widget in BonusWidgets)
        {
            widget.Clear();
        }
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

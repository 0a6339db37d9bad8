/*
 * Argument for one boost widget. It maps the boost type to a boost data object and reports that
 * object's size. Selecting asks the shared free-points argument to add the data and marks the
 * widget selected only when Add succeeds. Unselecting removes the data and always clears the flag.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Boosts;
using com.VelteRel.Games.TribalFight.Boosts.Data;

public class WindowBoostWidgetArg : IWindowBoostWidgetArg, IParameter
{
    #region Properties

    public int Size
    {
        get
        {
            return _boostData.Size;
        }
    }

    public bool IsSelected { get; private set; }

    #endregion Properties

    #region Constructors

    public WindowBoostWidgetArg(IWindowBoostFreePointsArg freePointsArg, BoostType boostType)
    {
        _boostType = boostType;
        _freePointsArg = freePointsArg;

        // A boost type not listed here leaves _boostData null.
        switch (_boostType)
        {
            case BoostType.Vampirism:
                _boostData = new VampirismBoostData();
                break;
            case BoostType.Treatment:
                _boostData = new TreatmentBoostData();
                break;
            case BoostType.Power:
                _boostData = new PowerBoostData();
                break;
            case BoostType.Defense:
                _boostData = new DefenseBoostData();
                break;
            case BoostType.Hypnosis:
                _boostData = new HypnosisBoostData();
                break;
        }
    }

    #endregion Constructors

    #region Methods

    public void Select()
    {
        // If Add returns false, IsSelected keeps its previous value.
        if (_freePointsArg.Add(_boostData))
        {
            IsSelected = true;
        }
    }

    /// <summary>
    /// Removes the data and clears the flag without checking whether the widget was selected.
    /// </summary>
    public void Unselect()
    {
        _freePointsArg.Remove(_boostData);
        IsSelected = false;
    }

    #endregion Methods

    #region Fields

    private readonly BoostType _boostType;
    private readonly BoostData _boostData;
    private readonly IWindowBoostFreePointsArg _freePointsArg;

    #endregion Fields
}

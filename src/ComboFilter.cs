using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Предварительная фильтрация ключей: если у игрока комбо, то только ключи собитые с брейкером проходят
/// </summary>
public class ComboFilter : KeyFilter {

    private IFighter _fighter;

    public ComboFilter(IFighter fighter) {

        _fighter = fighter;
    }

    public ComboFilter(IFighter fighter, KeyFilter child)
        : base(child) {

        _fighter = fighter;
    }

    /// <summary>
    /// While the fighter's state machine is in ComboDamageState, only the breaker key passes; every
    /// other key is dropped until that state ends. A fighter without ActionAutomat lets every key
    /// through.
    /// </summary>
    protected override bool Checker(IKey key) {

        ActionAutomat automat = _fighter.GetComponent<ActionAutomat>();
        // The exact type is compared, so a state derived from ComboDamageState does not trigger
        // the filter.
        if (automat != null && automat.State != null && automat.State.GetType() == typeof(ComboDamageState)) {

            return key.Data.Id == "breaker";
        }

        return true;
    }
}

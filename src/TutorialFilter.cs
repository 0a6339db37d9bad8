/*
 * Key filter for the tutorial. While tutorial "1" is unfinished and the current step has a
 * screenplay, only the key that step expects passes. A Key element is looked up for the player or
 * the opponent, depending on whether the fighter has the local profile's Id; without an entry, a
 * SeqKey element's key is used instead.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key;

/// <summary>
/// Предварительная фильтрация ключей: если игрок в туториале(и когда устанавливается ожидаемый ключ), то только ожидаемый ключ может проходить далее обработку кеев.
/// </summary>
public class TutorialFilter : KeyFilter {

    private IFighter _fighter;

    public TutorialFilter(IFighter fighter) {

        _fighter = fighter;
    }

    public TutorialFilter(IFighter fighter, KeyFilter child)
        : base(child) {

        _fighter = fighter;
    }

    protected override bool Checker(IKey key) {
        if (!TutorialsManager.I.GeTutorialById("1").IsDone) {
            TutorialScreenpaly screenpaly = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialScreenpaly>();
            if (screenpaly != null) {
                if (screenpaly.Has(TutorialScreenplayElementType.Key)) {
                    // A Key element with no entry for this owner falls through to the SeqKey
                    // check.
                    TSEKey input = screenpaly.Get<TSEInputKey>().GetByOwner(_fighter.ID == Game.Profile.Data.Id ? TutorialOwner.Player : TutorialOwner.Opponent);
                    if (input != null) {
                        return input.Key == key.Data.Id;
                    }
                }
                if (screenpaly.Has(TutorialScreenplayElementType.SeqKey)) {
                    TSESeqKey seqKey = screenpaly.Get<TSESeqKey>();
                    if (seqKey != null) {
                        return seqKey.Key == key.Data.Id;
                    }
                }
            }
        }
        // A finished tutorial, a missing screenplay or no expected key lets every key pass.
        return true;
    }
}

/*
 * Names each persisted field, grouped by prefix into profile, scroll, ladder progress, character,
 * item, money, tutorial and team entries; the members use default numbering, so inserting one in
 * the middle shifts every later value.
 */
namespace com.VelteRel.Games.TribalFight.Saver
{
  public enum SaveKey
  {
    ProfileUID,
    ProfileSocial,
    ScrollNumberOfCollected,
    ScrollNumberOfCurrentlyFragments,
    ScrollStatus,
    ScrollWins,
    ScrollNumFights,
    LadderProgressCurrentlyChapterIndex,
    LadderProgressCurrentlyLadderIndex,
    LadderProgressCurrentlyStepIndex,
    LadderProgressTryCount,
    CharacterIsAvailable,
    CharacterIsLocked,
    CharacterExperience,
    CharacterAvatar,
    CharacterAura,
    ItemEquip,
    ItemAvailable,
    ItemLock,
    Money,
    TutorialIsDone,
    TeamLastSelectCharacter,
  }
}

/*
 * Keeps one shared registry of the game's scripted tutorials, along with the course lists and
 * tutorial combo sets for each fighter type, all built in memory by the constructor. The
 * constructor fills the course and combo tables, then registers nine tutorials in a fixed order
 * and makes the scroll tutorial a child of the pvp result tutorial. It then tries to make the
 * first tutorial current and finally listens for any tutorial that reports itself available.
 * Callers read copies of courses and combos, mark the current step done, and learn about changes
 * through two events. The server is reached only through Finish, and only after Init has supplied
 * a web controller and created the DAO.
 */
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key;
using com.VelteRel.Web;
using Privanor;
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Tutorials
{
    /// <summary>
    /// Its state has three parts: definition data built once per instance (courses, combos,
    /// tutorials), the record of which tutorial is current, and the server link that Init sets up.
    /// Nothing here changes the definition tables after construction. Courses and combos reach
    /// callers only as copies. Tutorials, however, are handed out as the live objects through
    /// GeTutorialById and CurrentlyTutorial, so a caller that changes one changes what the manager
    /// sees.
    /// </summary>
    public class TutorialsManager
    {
        /// <summary>
        /// Tutorial ids. GeTutorialById and the step-id prefixes ("1.1", "2.1" and so on) both
        /// depend on these strings, so a changed value must be changed there too.
        /// </summary>
        public const string FIRST_INPUT_TO_GAME = "1";
        /// <summary>
        /// These strings are compared with == in GeTutorialById, which for strings is an ordinal,
        /// case-sensitive value comparison. So "2" matches only "2", and a padded or differently
        /// written id finds nothing and yields null.
        /// </summary>
        public const string FIRST_INPUT_TO_WORLD_MAP = "2";
        /// <summary>
        /// Tutorial "3" has two steps, "3.1" and "3.2". Each is built from an id alone, with no
        /// screenplay, Group or Specifications.
        /// </summary>
        public const string FIRST_INPUT_TO_MATCHING = "3";
        /// <summary>
        /// Tutorial "4" is the only tutorial that gets a child. Near the end of the constructor,
        /// the scroll tutorial "5" is passed to its SetChilds. Both are looked up by these id
        /// strings.
        /// </summary>
        public const string FIRST_INPUT_TO_PVP_RESULT = "4";
        /// <summary>
        /// Tutorial "5" is the child of "4". Its Name, "scroll", is also the Name of tutorial "6",
        /// so the name alone does not tell them apart.
        /// </summary>
        public const string FIRST_INPUT_TO_SCROLL = "5";
        /// <summary>
        /// Tutorial "6" is the only tutorial whose steps carry Specifications other than the
        /// (false, true) used inside tutorial "1". Step 6.2 gets (true, true) and step 6.3 gets
        /// (false, false).
        /// </summary>
        public const string FIRST_INPUT_TO_SCROLL_MATCHING = "6";
        /// <summary>
        /// Tutorial "7" has the most steps of the bare tutorials: eight, from "7.1" to "7.8", each
        /// built from an id alone.
        /// </summary>
        public const string FIRST_INPUT_TO_DOJO = "7";
        /// <summary>
        /// Tutorial "8" has a single step, "8.1", with no screenplay.
        /// </summary>
        public const string FIRST_INPUT_TO_ROBBERY = "8";
        /// <summary>
        /// Tutorial "9" is registered last, so GetAllTutorialId reports it at the end of the list.
        /// It has four bare steps.
        /// </summary>
        public const string FIRST_INPUT_TO_RANKING = "9";

        /// <summary>
        /// Backing delegates for the explicit event accessors. The class raises its events through
        /// these fields and checks for null first, because they are null while nobody is
        /// subscribed.
        /// </summary>
        private Action _onSetTuturial;
        /// <summary>
        /// Raised with no arguments each time SetCurrentlyTutorial accepts a tutorial. A handler
        /// has to read the new tutorial through CurrentlyTutorial, because the event does not pass
        /// it along.
        /// </summary>
        public event Action OnSetTutorial
        {
            // Standard delegate combination: adding the same handler twice makes it run twice on
            // each raise.
            add { _onSetTuturial += value; }
            // Removal drops the last matching occurrence. Removing a handler that was never added
            // leaves the list unchanged, and removing the only handler sets the field back to
            // null.
            remove { _onSetTuturial -= value; }
        }

        /// <summary>
        /// Holds the step-completion handlers. It is raised only from CurrentlyTutorialStepDone.
        /// </summary>
        private Action<string, string> _onTutorialStepDone;
        /// <summary>
        /// The two strings are the current tutorial's Name and its current step's Id, in that
        /// order, for example ("fight", "1.3"). The tutorial's Id ("1") is not passed, so a
        /// listener that needs it must derive it from the step id or ask CurrentlyTutorial.
        /// </summary>
        public event Action<string, string> OnTutorialStepDone
        {
            // Same delegate rules as OnSetTutorial: a handler added twice runs twice for each
            // finished step.
            add { _onTutorialStepDone += value; }
            // Removing the last handler returns the field to null, which makes
            // CurrentlyTutorialStepDone skip the raise.
            remove { _onTutorialStepDone -= value; }
        }


        private static TutorialsManager _i;

        /// <summary>
        /// Damage for each part of a combo, picked by the part's position in the sequence. For
        /// example, a five-part combo using indices 0 to 4 deals 2+3+4+6+9 = 24, and a six-part
        /// combo using indices 0 to 5 deals 37.
        /// </summary>
        private static readonly float[] DAMAGES = new float[]{2,3,4,6,9,13,17,23,30};
        /// <summary>
        /// This value replaces the last entry of the damage table in combo10 and combo12 for most
        /// fighters. For example, TigerBlue combo10 totals 2+3+4+6+26 = 41, and combo12 totals
        /// 2+3+4+6+9+26 = 50. It is a static field that is not readonly, so a change applies to
        /// every manager instance built afterwards.
        /// </summary>
        private static float DAMAGE_REVERSE_COMBO_3 = 26f;

        /// <summary>
        /// Insertion order matters in three places. Index 0 is offered as the first current
        /// tutorial, GeTutorialById returns the first match, and GetAllTutorialId reports ids in
        /// this order.
        /// </summary>
        private List<Tutorial> _tutorials;
        /// <summary>
        /// Four keys point at one and the same List instance, and Kangaroo has its own list.
        /// GetCourses copies each Course before returning it, so the stored lists are not handed
        /// out.
        /// </summary>
        private Dictionary<CharacterType, List<Course>> _courses;
        /// <summary>
        /// Each value is a twelve-element array with the same layout for every fighter. GetCombos
        /// returns a new array of element copies and never the stored array.
        /// </summary>
        private Dictionary<CharacterType, Combo[]> _combos;

        /// <summary>
        /// Stands in whenever no tutorial has been accepted as current, so CurrentlyTutorial never
        /// yields null. It is also handed to the DAO in Init.
        /// </summary>
        private Tutorial _emptyTutorial;

        /// <summary>
        /// Created lazily on first read. That first read runs the whole constructor, so it builds
        /// every table and tries to make tutorial "1" current, but it does not call Init. A caller
        /// must still call Init before Finish reaches the server.
        /// </summary>
        public static TutorialsManager I
        {
            get
            {
                // The check and the assignment are plain statements with no locking. The instance
                // is created by whichever read first finds _i null, and later reads return it
                // until NewTutorialManager replaces it.
                if (_i == null) _i = new TutorialsManager();
                // May return a newer instance than one a caller stored earlier, if
                // NewTutorialManager has run since then.
                return _i;
            }
        }

        /// <summary>
        /// Stays null until Init receives a non-null controller. Finish tests this field and does
        /// nothing while it is null.
        /// </summary>
        private TutorialsDAO _dao;

        /// <summary>
        /// This is a manager-level flag. SetCurrentlyTutorial checks the tutorial's own IsAvailable
        /// instead, so switching this flag does not affect which tutorial can become current.
        /// </summary>
        public bool IsAvaliable { get; private set; }
        /// <summary>
        /// Set to true by a successful Init and never set back to false by this class. An instance
        /// created by NewTutorialManager starts out false again.
        /// </summary>
        public bool IsInited { get; private set; }

        /// <summary>
        /// A null controller leaves IsInited false and _dao null, which turns Finish into a no-op.
        /// Calling Init again replaces the DAO. The DAO is given _emptyTutorial, which the
        /// constructor has already created.
        /// </summary>
        public void Init(IWebController webController)
        {
            // Returning before any state is touched means a later Init(null) keeps an earlier
            // successful Init in effect: IsInited stays true and the previous DAO keeps serving
            // Finish.
            if (webController == null) return;

            // Both this flag and the new DAO are set only on the non-null path, so once IsInited
            // is true, _dao has been assigned at least once.
            IsInited = true;
            // Each call builds a new DAO, so repeated Init calls replace the one Finish uses, and
            // this class keeps no reference to the old one. The empty tutorial passed in is the
            // same object CurrentlyTutorial falls back to.
            _dao = new TutorialsDAO(_emptyTutorial, webController);
        }

        /// <summary>
        /// The callback runs once the server query returns, whether it succeeded or failed, and the
        /// result and error are dropped. Before a successful Init, _dao is null, nothing is sent
        /// and the callback is never called.
        /// </summary>
        internal void Finish(string tutirialId, Action callback)
        {
            // The id is forwarded unchanged, and nothing here checks that it names a registered
            // tutorial. The lambda tests callback for null itself, so passing null is allowed and
            // simply means nobody is told when the query returns.
            if (_dao != null) _dao.SendTutorialFinishQuery(tutirialId, (ok, error) => { if (callback != null) callback(); });
        }

        /// <summary>
        /// Everything here is built in memory. No server call happens until Init provides a
        /// controller. The fields must be created before the tutorials are added and before
        /// SetCurrentlyTutorial runs.
        /// </summary>
        public TutorialsManager()
        {
            // Stated explicitly, though false is already the default for a bool auto-property.
            IsInited = false;

            // Created before anything that might read CurrentlyTutorial. The SetCurrentlyTutorial
            // call at the end of the constructor may reject tutorial "1", and then the getter
            // falls back to this object.
            _emptyTutorial = new Tutorial();

            // Set through the internal setter. Only code in the same assembly can change it later,
            // and nothing in this class reads it.
            IsActivated = false;

            // Must exist before the Add calls below, and before GeTutorialById runs for the
            // SetChilds link, which searches this list.
            _tutorials = new List<Tutorial>();

            // Загружаем курсы
            List<Course> courses = new List<Course>();
            // A single list is shared by TigerBlue, Panda, Pantera and Bull, so a change to one of
            // its Course objects affects all four. GetCourses hands out copies, which keeps
            // callers from doing that. Course ids run from 1 to 7.
            courses.Add(new Course(1, new CourseScreenplay(new CSComboStep(2)), 6));
            // Course 2 has the same screenplay shape as course 1. Only its third argument differs:
            // 3 instead of 6.
            courses.Add(new Course(2, new CourseScreenplay(new CSComboStep(2)), 3));
            // Course 3 repeats course 1's arguments exactly, as a separate object.
            courses.Add(new Course(3, new CourseScreenplay(new CSComboStep(2)), 6));
            // In the shared list, course 4 uses CSComboStep(2). The Kangaroo list uses
            // CSComboStep(1) at this position.
            courses.Add(new Course(4, new CourseScreenplay(new CSComboStep(2)), 3));
            // Course 5 is the only course whose screenplay has more than one step: three
            // CSSpellStep entries with first arguments 5, 4 and 3, each passed true.
            courses.Add(new Course(5, new CourseScreenplay(new CSSpellStep(5, true), new CSSpellStep(4, true), new CSSpellStep(3, true)), 6));
            // Course 6 has the same arguments as course 2.
            courses.Add(new Course(6, new CourseScreenplay(new CSComboStep(2)), 3));
            // Course 7, the last one, also has the same arguments as course 2. A new course would
            // follow here with the next id.
            courses.Add(new Course(7, new CourseScreenplay(new CSComboStep(2)), 3));

            // Kangaroo keeps the same ids 1 to 7. Courses 4 and 5 differ from the shared list:
            // both use CSComboStep(1), and course 5 has a combo step instead of the three spell
            // steps.
            List<Course> kangarooCourses = new List<Course>();
            // Courses 1 to 3, 6 and 7 repeat the shared list's arguments but are separate objects,
            // so the two lists never share a Course instance.
            kangarooCourses.Add(new Course(1, new CourseScreenplay(new CSComboStep(2)), 6));
            kangarooCourses.Add(new Course(2, new CourseScreenplay(new CSComboStep(2)), 3));
            kangarooCourses.Add(new Course(3, new CourseScreenplay(new CSComboStep(2)), 6));
            // Differs from the shared course 4 only in its step, CSComboStep(1) instead of
            // CSComboStep(2).
            kangarooCourses.Add(new Course(4, new CourseScreenplay(new CSComboStep(1)), 3));
            // Replaces the shared course 5's three spell steps with a single CSComboStep(1) and
            // uses 3 rather than 6 as the third argument.
            kangarooCourses.Add(new Course(5, new CourseScreenplay(new CSComboStep(1)), 3));
            // Same arguments as the shared course 6.
            kangarooCourses.Add(new Course(6, new CourseScreenplay(new CSComboStep(2)), 3));
            // Same arguments as the shared course 7. Both lists end at id 7.
            kangarooCourses.Add(new Course(7, new CourseScreenplay(new CSComboStep(2)), 3));

            // Only these five fighter types have courses. For any other type, GetCourses returns
            // null.
            _courses = new Dictionary<CharacterType, List<Course>>();
            // One list reference goes in under four keys. GetCourses(TigerBlue) and
            // GetCourses(Bull) therefore copy the very same seven Course objects.
            _courses.Add(CharacterType.TigerBlue, courses);
            // Panda gets the shared list reference, not a copy of it.
            _courses.Add(CharacterType.Panda, courses);
            // Pantera also maps to the shared list.
            _courses.Add(CharacterType.Pantera, courses);
            // Bull is the last of the four fighter types that use the shared list.
            _courses.Add(CharacterType.Bull, courses);
            // Kangaroo gets its separate list. Dictionary.Add throws on a key that is already
            // present, so each fighter type may be added only once here.
            _courses.Add(CharacterType.Kangaroo, kangarooCourses);


            // Each fighter gets exactly twelve combos, with ids built as
            // "<CharacterType>_tutorial_comboN" from the enum name. Entries 1 to 8 are
            // SwipeTouches combos and 9 to 12 are Normal combos. Positions line up across types,
            // so an index picks the same tutorial combo for every fighter.
            _combos = new Dictionary<CharacterType, Combo[]>();

            // Комбо
            _combos.Add(CharacterType.TigerBlue,
                        new Combo[]{
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo1", 
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo2", 
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.SwipeComboEnd, AnimationActionType.Swipe), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo3", 
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo4", 
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.StrongPunch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo5", // throws tutorial
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo7), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo6", // breaker tuturial
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo5), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo6), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo3), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Combo7), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo7", 
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo8", 
                                      ComboType.SwipeTouches, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo5), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.Combo2), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo9", 
                                      ComboType.Normal, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo5), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo6), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo3), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo7), DAMAGES[4])),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo10", 
                                      ComboType.Normal, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo5), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.ReverseCombo6), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo3), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.ReverseCombo7), DAMAGE_REVERSE_COMBO_3, ComboElementType.Reverse)),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo11", 
                                      ComboType.Normal, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo5), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.ReverseCombo6), DAMAGES[2], ComboElementType.Reverse),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo3), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo4), DAMAGES[5])),
                            new Combo(CharacterType.TigerBlue + "_tutorial_combo12", 
                                      ComboType.Normal, 
                                      CharacterType.TigerBlue, 
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo5), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo6), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo3), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo4), DAMAGE_REVERSE_COMBO_3, ComboElementType.Question))
                        });
            // Panda repeats TigerBlue's command and damage pattern. Only the animation choices
            // differ, and any change to the pattern has to be mirrored in every fighter block.
            _combos.Add(CharacterType.Panda,
                        new Combo[]{
                            new Combo(CharacterType.Panda + "_tutorial_combo1",
                                     ComboType.SwipeTouches,
                                     CharacterType.Panda,
                                     new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo2",
                                     ComboType.SwipeTouches,
                                     CharacterType.Panda,
                                     new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.SwipeComboEnd, AnimationActionType.Swipe), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo3",
                                     ComboType.SwipeTouches,
                                     CharacterType.Panda,
                                     new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo4",
                                     ComboType.SwipeTouches,
                                     CharacterType.Panda,
                                     new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.StrongPunch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo5",
                                      ComboType.SwipeTouches, // throws tutorial
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Swipe, AnimationActionType.StrongPunch), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo6), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo6",
                                      ComboType.SwipeTouches, // breaker tutorial
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo2), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo3), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo7), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Combo6), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo7",
                                      ComboType.SwipeTouches,
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo8",
                                      ComboType.SwipeTouches,
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo2), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.Combo5), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.Panda + "_tutorial_combo9",
                                      ComboType.Normal,
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo2), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo3), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo7), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo6), DAMAGES[4])),
                            new Combo(CharacterType.Panda + "_tutorial_combo10",
                                      ComboType.Normal,
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo2), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo3), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo7), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.ReverseCombo6), DAMAGE_REVERSE_COMBO_3, ComboElementType.Reverse)),
                            new Combo(CharacterType.Panda + "_tutorial_combo11",
                                      ComboType.Normal,
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo2), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.ReverseCombo3), DAMAGES[2], ComboElementType.Reverse),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo7), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo6), DAMAGES[5])),
                            new Combo(CharacterType.Panda + "_tutorial_combo12",
                                      ComboType.Normal,
                                      CharacterType.Panda,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo2), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo3), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo7), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo6), DAMAGE_REVERSE_COMBO_3, ComboElementType.Question))
                        });

            // Pantera keeps the shared pattern with its own animations. Combo10 ends on a Reverse
            // part worth 26, and combo12 ends on a Question part worth 26.
            _combos.Add(CharacterType.Pantera,
                        new Combo[]{
                            new Combo(CharacterType.Pantera + "_tutorial_combo1",
                                     ComboType.SwipeTouches,
                                     CharacterType.Pantera,
                                     new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo2",
                                     ComboType.SwipeTouches,
                                     CharacterType.Pantera,
                                    new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.SwipeComboEnd, AnimationActionType.Swipe), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo3",
                                     ComboType.SwipeTouches,
                                     CharacterType.Pantera,
                                     new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo4",
                                     ComboType.SwipeTouches,
                                     CharacterType.Pantera,
                                     new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.StrongPunch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo5",
                                      ComboType.SwipeTouches, // throws tutorial
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Swipe, AnimationActionType.Combo7), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo2), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo6",
                                      ComboType.SwipeTouches, // breaker tutorial
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo7), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo7), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo8), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Combo2), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo7",
                                      ComboType.SwipeTouches,
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo8",
                                      ComboType.SwipeTouches,
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo7), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo7), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.Combo3), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo9",
                                      ComboType.Normal,
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo7), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo7), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo8), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo2), DAMAGES[4])),
                            new Combo(CharacterType.Pantera + "_tutorial_combo10",
                                      ComboType.Normal,
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo7), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo7), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo8), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.ReverseCombo2), DAMAGE_REVERSE_COMBO_3, ComboElementType.Reverse)),
                            new Combo(CharacterType.Pantera + "_tutorial_combo11",
                                      ComboType.Normal,
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo7), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.ReverseCombo7), DAMAGES[2], ComboElementType.Reverse),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo8), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo3), DAMAGES[5])),
                            new Combo(CharacterType.Pantera + "_tutorial_combo12",
                                      ComboType.Normal,
                                      CharacterType.Pantera,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo7), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo7), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo8), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo3), DAMAGE_REVERSE_COMBO_3, ComboElementType.Question))
                        });

            // Bull keeps the shared pattern with its own animations. The element types and damages
            // match TigerBlue entry for entry.
            _combos.Add(CharacterType.Bull,
                        new Combo[]{
                            new Combo(CharacterType.Bull + "_tutorial_combo1",
                                     ComboType.SwipeTouches,
                                     CharacterType.Bull,
                                     new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo2",
                                     ComboType.SwipeTouches,
                                     CharacterType.Bull,
                                    new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.SwipeComboEnd, AnimationActionType.Swipe), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo3",
                                     ComboType.SwipeTouches,
                                     CharacterType.Bull,
                                     new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo4",
                                     ComboType.SwipeTouches,
                                     CharacterType.Bull,
                                     new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.StrongPunch), DAMAGES[0], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo5",
                                      ComboType.SwipeTouches, // throws tutorial
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Swipe, AnimationActionType.StrongPunch), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo6), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo6",
                                      ComboType.SwipeTouches, // breaker tutorial
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo1), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Combo2), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo6), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchComboEnd, AnimationActionType.Combo8), DAMAGES[1], ComboElementType.Simple, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo7",
                                      ComboType.SwipeTouches,
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Kick), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo8",
                                      ComboType.SwipeTouches,
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.Kick, AnimationActionType.Punch), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunch, AnimationActionType.Combo2), DAMAGES[0], ComboElementType.Simple, true),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchComboEnd, AnimationActionType.Combo6), DAMAGES[0], ComboElementType.Reverse, true)),
                            new Combo(CharacterType.Bull + "_tutorial_combo9",
                                      ComboType.Normal,
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo1), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo2), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo6), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo8), DAMAGES[4])),
                            new Combo(CharacterType.Bull + "_tutorial_combo10",
                                      ComboType.Normal,
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo1), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo2), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo6), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.ReverseCombo8), DAMAGE_REVERSE_COMBO_3, ComboElementType.Reverse)),
                            new Combo(CharacterType.Bull + "_tutorial_combo11",
                                      ComboType.Normal,
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo1), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.ReverseCombo1), DAMAGES[2], ComboElementType.Reverse),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo6), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo7), DAMAGES[5])),
                            new Combo(CharacterType.Bull + "_tutorial_combo12",
                                      ComboType.Normal,
                                      CharacterType.Bull,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Punch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo1), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo1), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo6), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo7), DAMAGE_REVERSE_COMBO_3, ComboElementType.Question))
                        });

            // Kangaroo entries 1 to 8 keep the same part count and element types as the other
            // fighters, but with Empty commands and zero damage. This keeps the array at twelve
            // entries in the same positions. Its combo10 ends on DAMAGES[4] instead of
            // DAMAGE_REVERSE_COMBO_3, for a total of 24.
            _combos.Add(CharacterType.Kangaroo,
                        new Combo[]{
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo1",
                                     ComboType.SwipeTouches,
                                     CharacterType.Kangaroo,
                                     new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo2",
                                     ComboType.SwipeTouches,
                                     CharacterType.Kangaroo,
                                     new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo3",
                                     ComboType.SwipeTouches,
                                     CharacterType.Kangaroo,
                                     new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo4",
                                     ComboType.SwipeTouches,
                                     CharacterType.Kangaroo,
                                     new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo5",
                                      ComboType.SwipeTouches, // throws tutorial
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.Empty, AnimationActionType.Empty), 0f),
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo6",
                                      ComboType.SwipeTouches, // breaker tutorial
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.Empty, AnimationActionType.Empty), 0f),
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.Empty, AnimationActionType.Empty), 0f),
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.Empty, AnimationActionType.Empty), 0f),
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo7",
                                      ComboType.SwipeTouches,
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f, ComboElementType.Reverse)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo8",
                                      ComboType.SwipeTouches,
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.Empty, AnimationActionType.Empty), 0f),
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.Empty, AnimationActionType.Empty), 0f),
                                      new ComboSequencePart(CommandType.Empty, new ActionAnimationPair(ActionType.EmptyComboEnd, AnimationActionType.Empty), 0f, ComboElementType.Reverse)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo9",
                                      ComboType.Normal,
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.StrongPunch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo4), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo2), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo6), DAMAGES[4])),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo10",
                                      ComboType.Normal,
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.StrongPunch), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo4), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo2), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo2), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.ReverseCombo6), DAMAGES[4], ComboElementType.Reverse)),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo11",
                                      ComboType.Normal,
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Combo5), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo2), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.ReverseCombo5), DAMAGES[2], ComboElementType.Reverse),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo1), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo3), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo5), DAMAGES[5])),
                            new Combo(CharacterType.Kangaroo + "_tutorial_combo12",
                                      ComboType.Normal,
                                      CharacterType.Kangaroo,
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.Punch, AnimationActionType.Combo5), DAMAGES[0]),
                                      new ComboSequencePart(CommandType.TouchSwipeRight, new ActionAnimationPair(ActionType.PunchCombo, AnimationActionType.Combo2), DAMAGES[1]),
                                      new ComboSequencePart(CommandType.TouchSwipeLeft, new ActionAnimationPair(ActionType.StrongPunchCombo, AnimationActionType.Combo5), DAMAGES[2]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo1), DAMAGES[3]),
                                      new ComboSequencePart(CommandType.TouchSwipeDown, new ActionAnimationPair(ActionType.KickCombo, AnimationActionType.Combo3), DAMAGES[4]),
                                      new ComboSequencePart(CommandType.TouchSwipeUp, new ActionAnimationPair(ActionType.KickComboEnd, AnimationActionType.Combo5), DAMAGE_REVERSE_COMBO_3, ComboElementType.Question))
                        });

            // Each group is keyed by the tutorial id and the id of the step that opens it. Steps
            // 1.5 and 1.6 share group 0, steps 1.7 to 1.9 share group 1, and steps 1.10 to 1.14
            // share group 2. Steps in a group reference the same Group object, and only the
            // opening step carries Specifications(false, true).
            Group[] groups = new Group[] { new Group(FIRST_INPUT_TO_GAME, "1.5"), new Group(FIRST_INPUT_TO_GAME, "1.7"), new Group(FIRST_INPUT_TO_GAME, "1.10") };

            // Step ids are prefixed with this tutorial's id ("1.x"), and the group definitions
            // above refer to them by these strings. Renaming a step that opens a group means
            // changing the matching Group.
            _tutorials.Add(new Tutorial (FIRST_INPUT_TO_GAME, 
                                           "fight", 
                                           "The first input to the game", 
                                           true,
                                           false,                                            
                                           new TutorialStep("1.1",
                                                            new TutorialScreenpaly(new TSEInputKey(new TSEKey(TutorialOwner.Player, "right")))),
                                           new TutorialStep("1.2",
                                                            new TutorialScreenpaly (new TSEInputKey(new TSEKey(TutorialOwner.Player, "left")))),
                                           new TutorialStep("1.3",
                                                            new TutorialScreenpaly (new TSEInputKey(new TSEKey(TutorialOwner.Player, "weakPunch"),
                                                                                                    new TSEKey(TutorialOwner.Ai, "right", "right")))),
                                           new TutorialStep("1.4",
                                                            new TutorialScreenpaly (new TSEInputKey(new TSEKey(TutorialOwner.Player, "biff")))),
                                           new TutorialStep("1.5",
                                                            new Specifications(false, true),
                                                            groups[0],
                                                            new TutorialScreenpaly (new TSESeqKey("baseSeq1", "biff"))),
                                           new TutorialStep("1.6",
                                                            groups[0],
                                                            new TutorialScreenpaly (new TSESeqKey("baseSeq1", "weakPunch"))),
                                           new TutorialStep("1.7",
                                                            new Specifications(false, true),
                                                            groups[1],
                                                            new TutorialScreenpaly (new TSESeqKey("baseSeq2", "weakPunch"))),
                                           new TutorialStep("1.8",
                                                            groups[1],
                                                            new TutorialScreenpaly (new TSESeqKey("baseSeq2", "biff"))),
                                           new TutorialStep("1.9",
                                                            groups[1],
                                                            new TutorialScreenpaly (new TSESeqKey("baseSeq2", "weakPunch"))),
                                           new TutorialStep("1.10",
                                                            new Specifications(false, true),
                                                            groups[2],
                                                            new TutorialScreenpaly(new TSESeqKey("quickSeq1", "right+weakPunch"))),
                                           new TutorialStep("1.11",
                                                            groups[2],
                                                            new TutorialScreenpaly(new TSESeqKey("quickSeq1", "weakPunch"))),
                                           new TutorialStep("1.12",
                                                            groups[2],
                                                            new TutorialScreenpaly(new TSESeqKey("quickSeq1", "weakPunch"))),
                                           new TutorialStep("1.13",
                                                            groups[2],
                                                            new TutorialScreenpaly(new TSESeqKey("quickSeq1", "weakPunch"))),
                                           new TutorialStep("1.14",
                                                            groups[2],
                                                            new TutorialScreenpaly(new TSESeqKey("quickSeq1", "weakPunch"))),
                                           new TutorialStep("1.15",
                                                            new TutorialScreenpaly(new TSEInputKey(new TSEKey(TutorialOwner.Player, "defence")), new TSEAiInputKey(2, "biff"))),
                                           new TutorialStep("1.16",
                                                            new TutorialScreenpaly(new TSEInputKey(new TSEKey(TutorialOwner.Player, "throw")), new TSEAiInputKey(2, "defence"))),
                                           new TutorialStep("1.17",
                                                            new TutorialScreenpaly(new TSEInputKey(new TSEKey(TutorialOwner.Player, "breaker")), new TSEAiInputKey(2, "weakPunch", "biff", "weakPunch", "right"))),
                                           new TutorialStep ("1.18",
                                                             new TutorialScreenpaly(new TSEInputKey(new TSEKey(TutorialOwner.Player, "fireball"), new TSEKey(TutorialOwner.Ai, "left", "left")))),
                                           new TutorialStep ("1.19",
                                                             new TutorialScreenpaly(new TSEInputKey(new TSEKey(TutorialOwner.Player, "weakPunch")), new TSEAiInputKey(0.1f, "biff"))),
                                           new TutorialStep ("1.20",
                                                             new TutorialScreenpaly(new TSEInputKey(new TSEKey(TutorialOwner.Player, "empty"))))));
            // Tutorial "2" has three steps, each built from an id alone, with no screenplay, Group
            // or Specifications. The two bool arguments are the same (true, false) pair that every
            // tutorial here receives.
            _tutorials.Add(new Tutorial (FIRST_INPUT_TO_WORLD_MAP, 
                                           "world map", 
                                           "The first input to the world map", 
                                           true,
                                           false,                                            
                                           new TutorialStep("2.1"),
                                           new TutorialStep("2.2"),
                                           new TutorialStep("2.3")));
           // Two bare steps. Position in the list only affects the order GetAllTutorialId reports,
           // since lookups go by id.
           _tutorials.Add(new Tutorial (FIRST_INPUT_TO_MATCHING, 
                                       "matching", 
                                       "The first input to the matching", 
                                       true,
                                       false,                                        
                                       new TutorialStep("3.1"),
                                       new TutorialStep("3.2")));
           // Parent of tutorial "5". The SetChilds call finds both by id, so this Add and the
           // scroll Add must both come before that call, or GeTutorialById returns null and the
           // call throws.
           _tutorials.Add(new Tutorial (FIRST_INPUT_TO_PVP_RESULT, 
                                       "pvp result", 
                                       "The first input to the pvp result", 
                                       true,
                                       false,                                        
                                       new TutorialStep("4.1")));
           // Registered after its parent. Its Name, "scroll", appears again in the next tutorial.
           _tutorials.Add(new Tutorial (FIRST_INPUT_TO_SCROLL, 
                                       "scroll", 
                                       "The first input to the scroll", 
                                       true,
                                       false,                                        
                                       new TutorialStep("5.1")));
           // This tutorial has the same Name, "scroll", as FIRST_INPUT_TO_SCROLL.
           // OnTutorialStepDone passes the Name, so a listener cannot tell the two apart by name
           // alone and has to use the step id.
           _tutorials.Add(new Tutorial (FIRST_INPUT_TO_SCROLL_MATCHING, 
                                       "scroll", 
                                       "The first input to the scroll matching", 
                                       true,
                                       false,                                        
                                       new TutorialStep("6.1"), new TutorialStep ("6.2", new Specifications(true, true)), new TutorialStep ("6.3", new Specifications(false, false))));
            // Eight bare steps, "7.1" to "7.8", all without Specifications or Group.
            _tutorials.Add(new Tutorial (FIRST_INPUT_TO_DOJO, 
                                       "dojo", 
                                       "The first input to the dojo", 
                                       true,
                                       false,                                        
                                       new TutorialStep("7.1"), new TutorialStep ("7.2"), new TutorialStep ("7.3"), new TutorialStep ("7.4"), new TutorialStep ("7.5"), new TutorialStep ("7.6"), new TutorialStep ("7.7"), new TutorialStep ("7.8")));
            // One bare step, "8.1".
            _tutorials.Add(new Tutorial (FIRST_INPUT_TO_ROBBERY, 
                                       "robbery", 
                                       "The first input to the robbery", 
                                       true,
                                       false,                                        
                                       new TutorialStep("8.1")));
            // The last registration, with four bare steps. Any tutorial added after it would also
            // need to come before the SetChilds and SetCurrentlyTutorial calls below, if it is to
            // take part in them.
            _tutorials.Add(new Tutorial (FIRST_INPUT_TO_RANKING, 
                                       "ranking", 
                                       "The first input to the ranking", 
                                       true,
                                       false,                                        
                                       new TutorialStep("9.1"), new TutorialStep("9.2"), new TutorialStep("9.3"), new TutorialStep("9.4")));

            // This must run after all tutorials are added. GeTutorialById returns null for an id
            // that is not yet in the list, and the call would then throw. It links the scroll
            // tutorial under the pvp result tutorial.
            GeTutorialById(FIRST_INPUT_TO_PVP_RESULT).SetChilds(GeTutorialById(FIRST_INPUT_TO_SCROLL));

            // The tutorial at index 0 (FIRST_INPUT_TO_GAME) becomes current only if it is
            // available and not done. Otherwise CurrentlyTutorial keeps returning _emptyTutorial.
            // No handler can be attached to OnSetTutorial yet, so the event raised from here
            // reaches nobody.
            SetCurrentlyTutorial(_tutorials[0]);

            // This is subscribed after the initial SetCurrentlyTutorial call, so from now on any
            // tutorial that reports itself available becomes current. The handler is removed on
            // first use, so each tutorial can take over as current at most once per manager
            // instance.
            foreach (Tutorial c in _tutorials) c.OnAvailabled += OnAvailabledHandler;
        }

        /// <summary>
        /// Only these two methods change IsAvaliable. It starts false for every new instance.
        /// </summary>
        public void Avaliable()
        {
            // Changes only the manager-level flag. No Tutorial's availability and no choice of
            // current tutorial is affected.
            IsAvaliable = true;
        }

        /// <summary>
        /// Counterpart of Avaliable.
        /// </summary>
        public void Unavaliable()
        {
            // Clearing the flag does not clear or change CurrentlyTutorial.
            IsAvaliable = false;
        }

        /// <summary>
        /// The handler unsubscribes before switching, so a second availability signal from the same
        /// tutorial is ignored. If SetCurrentlyTutorial rejects the tutorial because it is done or
        /// unavailable, the subscription is still gone.
        /// </summary>
        private void OnAvailabledHandler(Tutorial tutorial)
        {
            // Because the handler unsubscribes first, it will not run again for this tutorial if
            // the same tutorial reports availability again while SetCurrentlyTutorial or an
            // OnSetTutorial handler is running.
            tutorial.OnAvailabled -= OnAvailabledHandler;
            // The tutorial that raised the event is passed straight on, and SetCurrentlyTutorial's
            // checks still decide whether it becomes current. For example, a tutorial that reports
            // available but already has IsDone true loses its subscription and never becomes
            // current.
            SetCurrentlyTutorial(tutorial);
        }

        /// <summary>
        /// Starts false in the constructor. Only code in the same assembly can change it.
        /// </summary>
        public bool IsActivated { get; internal set; }

        /// <summary>
        /// Each call returns new copies, so callers may change the returned courses without
        /// touching the shared definitions. Returns null for a fighter type without courses.
        /// </summary>
        public Course[] GetCourses(CharacterType characterType)
        {
            // Returns null both for a fighter type with no entry and when _courses is null.
            // Callers must be ready for null, because only five fighter types are keyed.
            if (_courses != null && _courses.ContainsKey(characterType))
            {
                // For TigerBlue, Panda, Pantera and Bull this is the same shared list of seven
                // courses. Kangaroo has its own list of seven.
                var courses = _courses[characterType];
                // The array length follows the list count, which is 7 for every fighter defined
                // here.
                Course[] arrayCorses = new Course[courses.Count];
                for (int i = 0; i < courses.Count; ++i)
                {
                    // Each element comes from Course.GetCopy, and the array itself is always a new
                    // one built here. Positions match the stored list, so index 0 holds course id
                    // 1.
                    arrayCorses[i] = courses[i].GetCopy();
                }
                // The caller owns this array. Replacing its elements does not change _courses.
                return arrayCorses;
            }

            // Reached for any fighter type without courses, for example one added to CharacterType
            // but never to _courses.
            return null;
        }

        /// <summary>
        /// Like GetCourses, this returns fresh copies on every call, and null for a type with no
        /// combos. _combos is always assigned in the constructor, so it needs no null check.
        /// </summary>
        public Combo[] GetCombos(CharacterType characterType)
        {
            // An unknown fighter type skips the block and returns null.
            if (_combos.ContainsKey(characterType))
            {
                // The length is twelve for every fighter added in the constructor.
                var combos = new Combo[_combos[characterType].Length];
                // _combos[characterType] is looked up again on each pass, and each lookup returns
                // the same stored array.
                for (int i = 0; i < _combos[characterType].Length; ++i)
                {
                    // Positions are kept, so index i holds combo number i + 1. For example,
                    // combos[4] is "<type>_tutorial_combo5" and combos[11] is
                    // "<type>_tutorial_combo12".
                    combos[i] = _combos[characterType][i].GetCopy();
                }
                // A new array on every call, so two calls give two independent sets of copies.
                return combos;
            }

            // Returned for any fighter type that has no entry in _combos.
            return null;
        }

        /// <summary>
        /// Returns the first tutorial with this id, or null if none matches. The ids added in the
        /// constructor are all distinct.
        /// </summary>
        public Tutorial GeTutorialById(string id)
        {
            // Linear search through the list in registration order. It returns the live Tutorial
            // object, not a copy. Every registered id is a non-null constant, so a null id never
            // matches and yields null.
            return _tutorials.Find((c) => { return c.Id == id; });
        }

        /// <summary>
        /// The step-done event is raised before Done() is called, so listeners receive the id of
        /// the step that is finishing and not the one Done() may move to. CurrentlyTutorial never
        /// returns null, because its getter falls back to _emptyTutorial. So the null check below
        /// always passes. With no tutorial set, both the event and Done() act on _emptyTutorial.
        /// </summary>
        public void CurrentlyTutorialStepDone()
        {
            // The name and step id are taken from whatever CurrentlyTutorial is at this moment. If
            // no tutorial has been accepted yet, they come from _emptyTutorial.
            if(_onTutorialStepDone!=null)
                _onTutorialStepDone(CurrentlyTutorial.Name, CurrentlyTutorial.CurrentlyStep.Id);
            
            // CurrentlyTutorial is read again here. If a step-done listener has called
            // SetCurrentlyTutorial and switched tutorials, Done() runs on the new tutorial's
            // current step rather than on the step just reported.
            if (CurrentlyTutorial != null) CurrentlyTutorial.CurrentlyStep.Done();
        }

        /// <summary>
        /// A tutorial that is null, already done or not yet available is ignored without notice,
        /// and the current tutorial and subscribers stay as they were. Each accepted call adds one
        /// OnTutorialDone subscription to the tutorial it sets. Setting the same tutorial twice
        /// therefore attaches the handler twice.
        /// </summary>
        public void SetCurrentlyTutorial(Tutorial tutorial)
        {
            // All three conditions must hold. Tutorial "1" passes while it is available and not
            // done. Once its IsDone is true, the same call is skipped, and no event is raised.
            if (tutorial != null && !tutorial.IsDone && tutorial.IsAvailable)
            {
                // The tutorial that was current before keeps any OnTutorialDone subscription it
                // had, because nothing detaches it here.
                CurrentlyTutorial = tutorial;
                // Worked case: set A, then set B before A finishes. A and B both hold the handler.
                // When A finishes and raises OnTutorialDone, the handler removes itself from B,
                // which is current, while A keeps its subscription.
                CurrentlyTutorial.OnTutorialDone += OnTutorialDoneHandler;

                // Raised after both the field and the subscription are updated, so handlers
                // already see the new tutorial through CurrentlyTutorial.
                if (_onSetTuturial != null)
                    _onSetTuturial();
            }
        }

        /// <summary>
        /// A new list on every call, in registration order, so changing it does not affect the
        /// manager.
        /// </summary>
        public List<string> GetAllTutorialId()
        {
            // A fresh list on every call. For the tutorials registered here it ends with nine
            // entries.
            List<string> ids = new List<string>();

            // Walks the tutorials in registration order, so the ids come out as "1" through "9".
            foreach (Tutorial c in _tutorials)
            {
                // Only the Id is collected. The Name is not, which matters because "5" and "6"
                // share the Name "scroll".
                ids.Add(c.Id);
            }

            // Returned without sharing any state with _tutorials.
            return ids;
        }

        /// <summary>
        /// Replaces the shared instance. The instance this is called on keeps working for anyone
        /// still holding a reference to it. The new instance starts with IsInited false and no DAO,
        /// so Finish does nothing until Init is called on it. Handlers subscribed to the old
        /// instance's events do not carry over.
        /// </summary>
        public void NewTutorialManager()
        {
            // Runs the full constructor again. It rebuilds every table, creates new Tutorial
            // objects, and repeats the initial SetCurrentlyTutorial with the new tutorial "1".
            _i = new TutorialsManager();
        }

        /// <summary>
        /// This detaches from whatever tutorial is current when the handler runs, not from the
        /// tutorial that raised the event. CurrentlyTutorial is not cleared here, so a finished
        /// tutorial stays current until SetCurrentlyTutorial accepts another one.
        /// </summary>
        private void OnTutorialDoneHandler()
        {
            // If the current tutorial was subscribed twice (see SetCurrentlyTutorial), one removal
            // leaves one subscription behind, so this handler can run again for that tutorial.
            CurrentlyTutorial.OnTutorialDone -= OnTutorialDoneHandler;
        }

        /// <summary>
        /// Null until SetCurrentlyTutorial accepts a tutorial. No code here sets it back to null.
        /// </summary>
        private Tutorial _currentlyTutorial;
        /// <summary>
        /// Falls back to _emptyTutorial while nothing has been set, so reads of its members never
        /// hit null. The setter is private, and only SetCurrentlyTutorial assigns it after its
        /// checks.
        /// </summary>
        public Tutorial CurrentlyTutorial
        {
            // Reads never return null, so member access such as CurrentlyTutorial.Name needs no
            // null check.
            get
            {
                // Once any tutorial has been accepted, it is returned here, even after it is done.
                if (_currentlyTutorial != null)
                    return _currentlyTutorial;

                // The same object that Init passes to the DAO.
                return _emptyTutorial;
            }
            // Private, so outside code can change the current tutorial only through
            // SetCurrentlyTutorial and its checks.
            private set { _currentlyTutorial = value; }
        }
    }
}

/*
 * Models course script steps as a chain in which each step knows its parent and its child and
 * carries its own done flag. The Parent and Child setters keep both ends of a link consistent. The
 * subclasses add spell speed and repeat settings or a combo count. Passing a child to a
 * constructor links it under the new step at once.
 */
namespace com.VelteRel.Games.TribalFight.Courses
{
    public class CourseScreenplayStep
    {
        public readonly CourseScreenplayStepType Type;

        public CourseScreenplayStep Parent
        {
            get { return _parent; }
            // Setting a parent also makes this step the parent's child through the Child setter.
            // That setter writes this step's _parent field directly, so the two setters do not
            // call each other endlessly; setting null first clears the old parent's _child.
            internal set
            {
                if (_parent != value)
                {
                    if (value == null && _parent != null)
                    {
                        _parent._child = null;
                    }

                    _parent = value;

                    if (_parent != null)
                    {
                        _parent.Child = this;
                    }
                }
            }
        }

        private CourseScreenplayStep _parent;

        public CourseScreenplayStep Child
        {
            get { return _child; }
            // Mirrors the Parent setter: setting null unlinks the old child's _parent, and a new
            // child gets its _parent pointed here by a direct field write.
            internal set
            {
                if (_child != value)
                {
                    if (value == null && _child != null)
                    {
                        _child._parent = null;
                    }

                    _child = value;

                    if (_child != null)
                    {
                        _child._parent = this;
                    }
                }
            }
        }
        private CourseScreenplayStep _child;

        public bool IsDone { get; private set; }

        public CourseScreenplayStep(CourseScreenplayStepType type)
        {
            Type = type;
            IsDone = false;
        }

        /// <summary>
        /// Example: new CSSwipeStep(3, new CSSpellStep()) leaves the swipe step's Child as the
        /// spell step and the spell step's Parent as the swipe step.
        /// </summary>
        public CourseScreenplayStep(CourseScreenplayStepType type, CourseScreenplayStep child)
        {
            Type = type;
            Child = child;
            IsDone = false;
        }

        public void Done()
        {
            IsDone = true;
        }

        /// <summary>
        /// Internal, so only code in this assembly can clear a step's done flag.
        /// </summary>
        internal void Reset()
        {
            IsDone = false;
        }
    }

    public class CSSpellStep : CourseScreenplayStep
    {
        public readonly bool IsNeedRepeatIfMissed;
        public readonly float Speed;

        /// <summary>
        /// The defaults give a speed of 3.0 and no repeat after a miss.
        /// </summary>
        public CSSpellStep(float speed = 3.0f, bool isNeedRepeatIfMissed = false)
            : base(CourseScreenplayStepType.Spell)
        {
            IsNeedRepeatIfMissed = isNeedRepeatIfMissed;
            Speed = speed;
        }

        public CSSpellStep(CourseScreenplayStep child, float speed = 3.0f, bool isNeedRepeatIfMissed = false)
            : base(CourseScreenplayStepType.Spell, child)
        {
            IsNeedRepeatIfMissed = isNeedRepeatIfMissed;
            Speed = speed;
        }
    }

    public class CSSwipeStep : CourseScreenplayStep
    {
        public readonly int CountOfCombo;

        public CSSwipeStep(int countOfCombo)
            : base(CourseScreenplayStepType.Swipe)
        {
            CountOfCombo = countOfCombo;
        }

        public CSSwipeStep(int countOfCombo, CourseScreenplayStep child)
            : base(CourseScreenplayStepType.Swipe, child)
        {
            CountOfCombo = countOfCombo;
        }
    }
}

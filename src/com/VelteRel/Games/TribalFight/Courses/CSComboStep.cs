/*
 * A Combo-type screenplay step holding a required combo count, optionally linked to a child step
 * that the screenplay enters after this step succeeds.
 */
namespace com.VelteRel.Games.TribalFight.Courses
{
    public class CSComboStep: CourseScreenplayStep
    {
        public readonly int CountOfCombo;
       
        public CSComboStep(int countOfCombo)
            :base(CourseScreenplayStepType.Combo)
        {
            this.CountOfCombo = countOfCombo;
        }

        public CSComboStep(int countOfCombo, CourseScreenplayStep child)
            : base(CourseScreenplayStepType.Combo, child)
        {
            this.CountOfCombo = countOfCombo;
        }
    }
}

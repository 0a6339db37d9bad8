/*
 * Holds a course's sequence id, screenplay and time. GetCopy returns a new Course with a new
 * CourseScreenplay built from the same Steps reference.
 */
namespace com.VelteRel.Games.TribalFight.Courses
{
	public class Course
	{
		public readonly int SequenceId;
		public readonly CourseScreenplay Screenplay;

		public readonly float Time;

		public Course(int seqId, CourseScreenplay screenplay, float time)
		{
			SequenceId = seqId;
			Screenplay = screenplay;

			Time = time;
		}

		public Course GetCopy()
		{
			return new Course(SequenceId, new CourseScreenplay(Screenplay.Steps), Time);
		}
	}
}

/*
 * Holds the fixed course list in a table built on first access of I: seven courses with SequenceId
 * 1 to 7 in order, each a single CSComboStep wrapping one spell step. Each GetCourses call returns
 * a fresh array of GetCopy results, so the stored Course objects are never handed out.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Courses;

namespace com.VelteRel.Games.TribalFight.Courses
{
	public class CourseConfig
	{
		static CourseConfig _i;
		private List<Course> _courses;

		public static CourseConfig I
		{
			get
			{
				if (_i == null)
					_i = new CourseConfig();
				return _i;
			}
		}

		private CourseConfig()
		{
			_courses = new List<Course>();

			// Odd ids 1, 3 and 5 pair 2 with Spell2 and time 6f; even ids 2, 4 and 6 pair 1 with
			// Spell and time 3f.
			_courses.Add(new Course(1, new CourseScreenplay(new CourseScreenplayStep[]
			{
				new CSComboStep(2,new CourseScreenplayStep(CourseScreenplayStepType.Spell2)),
			}), 6f));

			_courses.Add(new Course(2, new CourseScreenplay(new CourseScreenplayStep[]
			{
				new CSComboStep(1, new CourseScreenplayStep(CourseScreenplayStepType.Spell))
			}), 3f));

			_courses.Add(new Course(3, new CourseScreenplay(new CourseScreenplayStep[]
			{
				new CSComboStep(2, new CourseScreenplayStep(CourseScreenplayStepType.Spell2))
			}), 6f));

			_courses.Add(new Course(4, new CourseScreenplay(new CourseScreenplayStep[]
			{
				new CSComboStep(1, new CourseScreenplayStep(CourseScreenplayStepType.Spell))
			}), 3f));

			_courses.Add(new Course(5, new CourseScreenplay(new CourseScreenplayStep[]
			{
				new CSComboStep(2, new CourseScreenplayStep(CourseScreenplayStepType.Spell2))
			}), 6f));

			_courses.Add(new Course(6, new CourseScreenplay(new CourseScreenplayStep[]
			{
				new CSComboStep(1, new CourseScreenplayStep(CourseScreenplayStepType.Spell))
			}), 3f));

			// Course 7 pairs 2 with Spell, not Spell2, and keeps time 3f.
			_courses.Add(new Course(7, new CourseScreenplay(new CourseScreenplayStep[]
			{
				new CSComboStep(2, new CourseScreenplayStep(CourseScreenplayStepType.Spell))
			}), 3f));
		}

		public Course[] GetCourses()
		{
			if(_courses != null)
			{
				Course[] courses = new Course[_courses.Count];
				List<Course> _cours = this._courses;
				for (int i = 0; i < _courses.Count; i++)
				{
					courses[i] = _cours[i].GetCopy();
				}

				return courses;
			}
			return null;
		}
	}
}

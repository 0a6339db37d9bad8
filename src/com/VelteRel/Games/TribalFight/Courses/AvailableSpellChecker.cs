/*
 * Decides whether a fighter may cast the spell of a course step by looking up an aura-level
 * requirement for the step type. Only Spell2 has an entry, which needs aura level 5; a step type
 * without an entry can always be cast.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Courses
{
    class AvailableSpellChecker
    {
        private static AvailableSpellChecker _i;
        public static AvailableSpellChecker I
        {
            get
            {
                if(_i==null)
                {
                    _i = new AvailableSpellChecker();
                }
                return _i;
            }
        }

        private Dictionary<CourseScreenplayStepType, AvailableSpellRequirements> _requirementMap = new Dictionary<CourseScreenplayStepType, AvailableSpellRequirements>();

        private AvailableSpellChecker()
        {
            _requirementMap.Add(CourseScreenplayStepType.Spell2, new AvailableSpellRequirements(5));
        }

        public AvailableSpellRequirements GetAvailableSpellRequirements(CourseScreenplayStepType type)
        {
            AvailableSpellRequirements result = null;
            // TryGetValue leaves result null for an unmapped type, and IsCanCast reads null as no
            // restriction.
            _requirementMap.TryGetValue(type, out result);
            return result;
        }

        /// <summary>
        /// Example: a fighter with AuraId 4 gets false for Spell2 and true for Spell; with AuraId 5
        /// both are true.
        /// </summary>
        public bool IsCanCast(FighterData fighter, CourseScreenplayStepType type)
        {
            var requirement = GetAvailableSpellRequirements(type);
            if (requirement == null)
            {
                return true;
            }
            return requirement.IsAvailable(fighter);
        }
    }
}

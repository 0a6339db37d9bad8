using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.AI.Probability
{
    /// <summary>
    /// Action weights for one AI difficulty level, grouped by situation, with at most one case per
    /// situation type when added through AddCase.
    /// </summary>
    public class Probability
    {
        public readonly int AILevel;
        
        private List<ProbabilityCase> _cases;

        public Probability(int aiLevel)
        {
            AILevel = aiLevel;
            _cases = new List<ProbabilityCase>();
        }

        /// <summary>
        /// Cases passed here are not checked for duplicates; GetCase then returns the first match.
        /// </summary>
        public Probability(int aiLevel, params ProbabilityCase[] cases)
        {
            AILevel = aiLevel;
            _cases = new List<ProbabilityCase>();
            _cases.AddRange(cases);             
        }

        /// <summary>
        /// has case on this probabitility level
        /// </summary>
        /// <param name="caseType"></param>
        /// <returns></returns>
        public bool HasCase(AiCaseType caseType)
        {
            return _cases.Find(c => c.CaseType == caseType) != null;
        }

        /// <summary>
        /// Added new or returned exists
        /// </summary>
        /// <param name="caseType"></param>
        /// <returns></returns>
        public ProbabilityCase AddCase(AiCaseType caseType)
        {
            // Returns the existing case rather than replacing it, so weights added earlier are
            // kept.
            if (!HasCase(caseType))
                _cases.Add(new ProbabilityCase(caseType));
            return GetCase(caseType);
        }

        /// <summary>
        /// Get Probability Case by type
        /// </summary>
        /// <param name="caseType"></param>
        /// <returns></returns>
        public ProbabilityCase GetCase(AiCaseType caseType)
        {
            if (_cases == null)
                return null;

            return _cases.Find(c => c.CaseType == caseType);             
        }
    }
}

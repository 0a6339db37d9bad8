/*
 * Turns per-action weights into running totals and picks an AI action by comparing a value against
 * them. Add stores or replaces a raw weight and rebuilds the totals each time, so GetAction always
 * scans a table that matches the raw weights, while GetProbability reports the raw weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.VelteRel.Games.TribalFight.AI.Probability
{
    public class ProbabilityCase
    {
        public readonly AiCaseType CaseType;

        /// <summary>
        /// Raw weights in insertion order; null until the first Add, and while null, lookups return
        /// 0 or None.
        /// </summary>
        private List<ActionProbabilityPair> _originalProbabilities;
        /// <summary>
        /// Running totals sorted ascending, rebuilt after every Add.
        /// </summary>
        private List<ActionProbabilityPair> _recalcProbabilities;

        public ProbabilityCase(AiCaseType caseType)
        {
            CaseType = caseType;
        }

        public ProbabilityCase(AiCaseType caseType, Dictionary<AiActionType, float> probabilities)
        {
            CaseType = caseType;
            if (probabilities != null)
            {
                foreach(var item in probabilities)
                    this.Add(item.Key, item.Value);
            }

            // Runs even when the dictionary is null or empty, and then leaves both lists null
            // because the raw list is never created.
            RecalclulateProbabilities();
        }

        /// <summary>
        /// Add Probability on Case
        /// </summary>
        /// <param name="action"></param>
        /// <param name="probability"></param>
        public void Add(AiActionType action, float probability)
        {
            if (_originalProbabilities == null)
                _originalProbabilities = new List<ActionProbabilityPair>();

            // A repeated action overwrites its weight in place rather than adding a second entry,
            // which the mutable Probability field allows.
            var actionPair = _originalProbabilities.Find(c => c.Action == action);
            if (actionPair == null)
                _originalProbabilities.Add(new ActionProbabilityPair(action, probability));
            else
                actionPair.Probability = probability;

            RecalclulateProbabilities();
        }

        /// <summary>
        /// Return probability of target action
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public float GetProbability(AiActionType action)
        {
            ActionProbabilityPair result;
            if (_originalProbabilities != null)
            {
                result = _originalProbabilities.Find(c => c.Action == action);
                if (result != null)
                    return result.Probability;
            }
            return 0;
        }

        public AiActionType GetAction(float probability)
        {
            // With no weights yet this passes null, which yields None.
            return GetActionFrom(probability, _recalcProbabilities == null ? null : _recalcProbabilities.ToArray());
        }

        private AiActionType GetActionFrom(float probability, ActionProbabilityPair[] probabilityPairs)
        {           
            if (probabilityPairs != null)
            {
                // With weights A 0.2 and C 0.5 the list is A 0.2, C 0.7: a value of 0.1 gives A,
                // 0.5 gives C, and 0.9 exceeds the total and gives None.
                for (int i = 0; i < probabilityPairs.Length; i++)
                    if (probability <= probabilityPairs[i].Probability)
                        return probabilityPairs[i].Action;
            }
            return AiActionType.None;
        }

        /// <summary>
        /// Get the action with the highest probability, excluding the given actions
        /// </summary>
        /// <returns></returns>
        public AiActionType GetAnyActionExcept(float probability, params AiActionType[] except)
        {
            if (_recalcProbabilities != null)
            {                               
                var result = new List<ActionProbabilityPair>();
                for (int i = 0; i < _recalcProbabilities.Count; i++)
                {
                    var find = false;

                    foreach (var current in except)
                        if (_recalcProbabilities[i].Action == current)
                            find = true;

                    // An entry is dropped when its action matches any excluded type, and also when
                    // its running total is 0.
                    if (!find && _recalcProbabilities[i].Probability != 0)
                        result.Add(_recalcProbabilities[i]);
                }                

                result.Sort((c1, c2) => c1.Probability > c2.Probability ? 1 : c1.Probability < c2.Probability ? -1 : 0);

                if (result.Count == 0)
                    return AiActionType.None;

                // After the ascending sort the last entry has the largest running total. With
                // positive weights that is the latest-added remaining action: for A 0.5 then C 0.2
                // the totals are 0.5 and 0.7, so C is returned.
                return result[result.Count - 1].Action;
            }
            return AiActionType.None;            
        }

        /// <summary>
        /// Build cumulative probabilities sorted ascending
        /// </summary>
        private void RecalclulateProbabilities()
        {            
            if (_originalProbabilities != null)
            {
                _recalcProbabilities = new List<ActionProbabilityPair>();

                float prevValue = 0;
                for (int i = 0; i < _originalProbabilities.Count; i++)
                {
                    // A zero weight gets a running total of 0 and adds nothing to later totals;
                    // for A 0.2, B 0, C 0.5 the totals are 0.2, 0 and 0.7.
                    var correction = _originalProbabilities[i].Probability == 0 ? 0 : 1;
                    _recalcProbabilities.Add(new ActionProbabilityPair(_originalProbabilities[i].Action, correction * (_originalProbabilities[i].Probability + prevValue)));
                    prevValue = _originalProbabilities[i].Probability + prevValue;
                }

                // Sorting puts zero-weight entries first and keeps the rest in order of
                // accumulation, which GetActionFrom relies on when it stops at the first total not
                // below the value.
                _recalcProbabilities.Sort((c1, c2) => c1.Probability > c2.Probability ? 1 : c1.Probability < c2.Probability ? -1 : 0);
            }           
        }

        internal void DebugRecalclulateProbabilities()
        {
                       
        }

        private class ActionProbabilityPair
        {
            public readonly AiActionType Action;
            public float Probability;

            public ActionProbabilityPair(AiActionType action, float probability)
            {
                Action = action;
                Probability = probability;
            }
        }
    }
}

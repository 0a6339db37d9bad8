/*
 * Holds a list of Requirement entries that the object enumerates by itself. Add keeps one entry
 * per RequirementType. Get and Has look entries up by type. The class serves as its own
 * enumerator: GetEnumerator resets the shared _index and returns this, so every foreach over the
 * same instance moves that same cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Requirements
{
    public class Requirements : IEnumerable, IEnumerator
    {
        List<Requirement> _requirements;
        int _index = -1;

        public Requirements()
        {
            _requirements = new List<Requirement>();
        }

        public Requirements(params Requirement[] requirements)
        {
            _requirements = new List<Requirement>();
            _requirements.AddRange(requirements);
        }

        /// <summary>
        /// When an entry of this type already exists, it is returned unchanged and value is
        /// ignored; for example, Add(X, 5) then Add(X, 9) keeps 5. The params constructor skips
        /// this check.
        /// </summary>
        public Requirement Add(RequirementType requirementType, int value)
        {
            Requirement requirement = _requirements.Find(c => c.Type == requirementType);
            if(requirement == null)
            {
                requirement = new Requirement(requirementType, value);
                _requirements.Add(requirement);
            }
            return requirement;
        }

        /// <summary>
        /// A missing type gives 0, the same as an entry whose value is 0; use Has to tell them
        /// apart.
        /// </summary>
        public float Get(RequirementType requirementType)
        {
            Requirement requirement = _requirements.Find(c => c.Type == requirementType);
            return requirement != null ? requirement.Value : 0;
        }

        public bool Has(RequirementType requirementType)
        {
            return _requirements.Find(c => c.Type == requirementType) != null;
        }

        public override string ToString()
        {
            string result = "Requirements:{";
            for(int i = 0; i < _requirements.Count; i++)
            {
                result += _requirements[i] + ", ";
            }
            result += "}";
            return result;
        }

        #region IEnumerable implementation

        public IEnumerator GetEnumerator()
        {
            Reset();
            return this;
        }

        #endregion

        #region IEnumerator implementation

        /// <summary>
        /// The cursor runs from -1 through Count - 1. After the last element, this returns false
        /// and resets to -1, so the next foreach starts over. On an empty list, -1 already equals
        /// Count - 1, so the first call returns false.
        /// </summary>
        public bool MoveNext()
        {
            if (_index == _requirements.Count - 1)
            {
                Reset();
                return false;
            }
            _index++;
            return true;
        }

        public void Reset()
        {
            _index = -1;
        }

        /// <summary>
        /// Valid only after MoveNext has returned true; at index -1, the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public object Current
        {
            get
            {
                return _requirements[_index];
            }
        }

        #endregion
    }
}

/*
 * Keeps an ordered list of auras, with at most one per level when they come in through Add, and
 * reads them by position with clamping.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Data.Aura
{
    public class AuraSequence
    {
        List<Aura> _aura;

        public AuraSequence()
        {
            _aura = new List<Aura>();
        }

        /// <summary>
        /// The params constructor adds the given auras as they are, without the per-level check
        /// that Add performs.
        /// </summary>
        public AuraSequence(params Aura[] aura)
        {
            _aura = new List<Aura>();
            _aura.AddRange(aura);
        }

        public bool Has(Aura aura)
        {
            return _aura.Find(c => c.Level == aura.Level) != null;
        }

        internal void Add(Aura aura)
        {
            if (!Has(aura))
            {
                _aura.Add(aura);
            }
        }

        public Aura this[int index]
        {
            get
            {
                // Out-of-range indexes are clamped: with 3 auras, index 7 returns the third and -1
                // the first; an empty sequence clamps to 0 and the list indexer throws.
                return _aura[Math.Max(0, Math.Min(index, _aura.Count - 1))];
            }
        }

        public int Count
        {
            get
            {
                return _aura.Count;
            }
        }
    }
}

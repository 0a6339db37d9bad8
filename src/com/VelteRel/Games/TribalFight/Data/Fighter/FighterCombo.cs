using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// Follows the fighter's own actions through its combos: an action that is the next part of a
    /// combo advances it, any other action starts that combo over. The combos still under way are
    /// reported by OnPossible, none by OnReset, and the first one entered to its end by OnCombo,
    /// after which all start over.
    /// </summary>
    public class FighterCombo : FighterWrapper
    {
        private Action<IFighter, Combo> _onCombo;
        private Action<Combo[]> _onPossible;
        private Action _onReset;

        public FighterCombo(IFighter childHandler, params Combo[] combos)
            : base(childHandler)
        {
            Combos = combos;
            OnActionEvent += OnActionEventHandler;
        }

        public event Action<IFighter, Combo> OnCombo { add { _onCombo += value; } remove { _onCombo -= value; } }
        public event Action<Combo[]> OnPossible { add { _onPossible += value; } remove { _onPossible -= value; } }
        public event Action OnReset { add { _onReset += value; } remove { _onReset -= value; } }

        public Combo[] Combos { get; private set; }

        private void OnActionEventHandler(IFighter fighter, ActionData actionData)
        {
            List<Combo> possible = new List<Combo>();
            for (int i = 0; i < Combos.Length; i++)
            {
                if (!Advance(Combos[i], actionData.Type))
                {
                    Combos[i] = Combos[i].GetCopy();
                    Advance(Combos[i], actionData.Type);
                }

                if (Combos[i].Status == ComboStatus.Done)
                {
                    Combo done = Combos[i];
                    Combos = Array.ConvertAll(Combos, c => c.GetCopy());
                    if (_onCombo != null)
                        _onCombo(this, done);
                    return;
                }

                if (Combos[i].Status == ComboStatus.Possible)
                    possible.Add(Combos[i]);
            }

            if (possible.Count == 0)
            {
                if (_onReset != null)
                    _onReset();
            }
            else if (_onPossible != null)
            {
                _onPossible(possible.ToArray());
            }
        }

        private static bool Advance(Combo combo, ActionType action)
        {
            if (combo.Status == ComboStatus.Done || combo.CurrentlySequencePart.Pair.Action != action)
                return false;

            combo.Set(combo.CurrentlySequencePart.Command);
            return true;
        }
    }
}

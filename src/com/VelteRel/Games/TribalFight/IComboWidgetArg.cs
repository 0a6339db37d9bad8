/*
 * Combo parameter: id, list index, ComboStatus and the array of sequence parts that make up the
 * combo.
 */
using System;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;

namespace com.VelteRel.Games.TribalFight
{
    public interface IComboWidgetArg : IParameter
    {
        string Id { get; }
        int Index { get; }
        ComboStatus Status { get; }
        ComboSequencePart[] Sequence { get; }
    }
}

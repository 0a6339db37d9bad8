/*
 * Wraps a Combo as an IComboWidgetArg, so the widget's parameter is the combo itself. Each
 * property reads the stored combo on every access: ComboWidget builds icons from Sequence and
 * lights them from Index and Status.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using UnityEngine;

public class ComboWidgetArg : IComboWidgetArg, IParameter {
    private readonly Combo _combo;

    public ComboWidgetArg(Combo combo) {
        _combo = combo;
    }

    public string Id {
        get {
            return _combo.Id;
        }
    }

    public int Index {
        get {
            return _combo.Index;
        }
    }

    public ComboStatus Status {
        get {
            return _combo.Status;
        }
    }

    public ComboSequencePart[] Sequence {
        get {
            return _combo.Sequence;
        }
    }
}

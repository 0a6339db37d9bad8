/*
 * Draws one combo's swipe sequence as a row of SwipeIcons in its own Grid. ReadParameter sizes and
 * configures a pooled icon list from Parameter.Sequence. Update then marks progress every frame
 * from Parameter.Index. CheckStatus, Active and Deactive set the icons' active look from the
 * combo's Status, while Hide and HideAllSwipeWidgets switch the icons off.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using UnityEngine;

public class ComboWidget : HasParameter {
    public Color Color;
    public SwipeIcon SwipeIconPrefab;
    /// <summary>
    /// Icons are pooled by position and the list only grows; entries past the current sequence
    /// length stay hidden.
    /// </summary>
    private List<SwipeIcon> _widgets;
    public UIGrid Grid;

    public IComboWidgetArg Parameter {
        get {
            return (IComboWidgetArg) base.Parameter;
        }
        set {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter() {
        base.ReadParameter();
        if (Grid && SwipeIconPrefab) {
            if (_widgets == null) {
                _widgets = new List<SwipeIcon>();
            }
            // Everything is hidden first, and only the icons used below are switched back on. With
            // five pooled icons and a three-part sequence, icons 0 to 2 are reused and shown,
            // while 3 and 4 stay off.
            HideAllSwipeWidgets();
            var list = new List<SwipeIcon>();
            for (var i = 0; i < Parameter.Sequence.Length; i++) {
                SwipeIcon widget;
                if (i < _widgets.Count) {
                    widget = _widgets[i];
                }else {
                    widget = Instantiate(SwipeIconPrefab) as SwipeIcon;
                    _widgets.Add(widget);
                }

                if (widget) {
                    list.Add(widget);

                    widget.transform.parent = Grid.transform;
                    widget.transform.localPosition = Vector3.zero;
                    widget.transform.localScale = Vector3.one;
                    widget.transform.localRotation = Quaternion.identity;
                    // Reverse and Random element types become the icon's reverse and question
                    // flags.
                    widget.IsReverse = Parameter.Sequence[i].Type == ComboElementType.Reverse;
                    widget.IsQuestion = Parameter.Sequence[i].Type == ComboElementType.Random;
                    widget.ActiveColor = Color;
                    // A command matching none of these cases leaves the icon's previous Direction
                    // in place.
                    switch (Parameter.Sequence[i].Command) {
                        case CommandType.Dowm:
                            widget.Direction = SwipeIcon.SwipeIconDirection.Down;
                            break;
                        case CommandType.Up:
                            widget.Direction = SwipeIcon.SwipeIconDirection.Up;
                            break;
                        case CommandType.Left:
                            widget.Direction = SwipeIcon.SwipeIconDirection.Left;
                            break;
                        case CommandType.Right:
                            widget.Direction = SwipeIcon.SwipeIconDirection.Right;
                            break;
                    }
                }
            }
            // Icons are switched on only after every one has been configured, then laid out by a
            // single Reposition.
            for (var i=0; i<list.Count; i++) {
                list[i].gameObject.SetActive(true);
            }
            Grid.Reposition();
        }
    }

    public void Show() {
        gameObject.SetActive(true);
        Grid.Reposition();
    }

    /// <summary>
    /// Does the same as HideAllSwipeWidgets and also deactivates the widget's own object.
    /// </summary>
    public void Hide() {
        if (_widgets != null) {
            foreach (var t in _widgets) {
                t.Unselect();
                t.gameObject.SetActive(false);
            }
        }
        gameObject.SetActive(false);
    }

    public void HideAllSwipeWidgets() {
        if (_widgets != null) {
            foreach (var t in _widgets) {
                t.Unselect();
                t.gameObject.SetActive(false);
            }
        }
    }

    void Start() {
        
    }

    /// <summary>
    /// Runs over the whole pool, hidden icons included. With Index 1, icons 0 and 1 are selected.
    /// Icon 2, if it is a question, has its flag cleared and is activated, which happens only once
    /// because the flag stays cleared. All other icons are unselected.
    /// </summary>
    void Update() {
        if (Parameter != null && _widgets!=null) {
            for (var i = 0; i < _widgets.Count; i++) {
                if (i <= Parameter.Index) {
                    _widgets[i].Select(i);
                }else if (i == Parameter.Index+1 && _widgets[i].IsQuestion) {
                    _widgets[i].IsQuestion = false;
                    _widgets[i].Active();
                }else {_widgets[i].Unselect();}
            }
        }
    }

    /// <summary>
    /// Start deactivates every icon, Complite activates every icon, and Process activates icons up
    /// to Index and deactivates the rest. For example, Process with Index 2 lights icons 0 to 2.
    /// </summary>
    public void CheckStatus() {
        if (Parameter != null && _widgets != null) {
            for (var i=0; i<_widgets.Count; i++) {
                if (Parameter.Status == ComboStatus.Start) {
                    _widgets[i].Deactive();
                }
                if (Parameter.Status == ComboStatus.Complite) {
                    _widgets[i].Active();
                }
                if (Parameter.Status == ComboStatus.Process) {
                    if(i<=Parameter.Index)
                        _widgets[i].Active();
                    else
                        _widgets[i].Deactive();
                }
            }
        }
    }

    public void Deactive() {
        if (_widgets != null) {
            foreach (var t in _widgets) {
                t.Deactive();
            }
        }
    }

    /// <summary>
    /// Besides activating every icon, the first icon also gets LightUp, which marks the start of
    /// the sequence.
    /// </summary>
    public void Active() {
        if (_widgets != null) {
            for (var i=0; i < _widgets.Count; i++) {
                _widgets[i].Active();
                if (i == 0) {
                    _widgets[i].LightUp();
                }
            }
        }
    }
}

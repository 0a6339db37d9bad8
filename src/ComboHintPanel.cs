/*
 * Shows combo hints for one fighter. Assigning Fighter subscribes to its FighterCombo events and
 * builds one hidden ComboWidget per combo, parked under the UIRoot. A "possible" event shows the
 * widgets of the listed combos in Grid and fades the panel alpha to zero over two seconds. A
 * completed combo lights its own widget, hides the rest and hides everything one second later. A
 * reset hides them all at once. Widgets are always matched to combos by comparing Parameter.Id
 * with Combo.Id, and handlers use _uiPanel, which Awake fills.
 */
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using UnityEngine;
using HOTween = Holoville.HOTween.HOTween;
using TweenParms = Holoville.HOTween.TweenParms;
public class ComboHintPanel : MonoBehaviour {
    public DirectionType Direction;

    private IFighter _fighter;

    public IFighter Fighter {
        get {
            return _fighter;
        }
        set {
            // A null or repeated assignment is ignored, so the event handlers are only added once
            // for each new fighter. Handlers on an earlier fighter's FighterCombo are removed.
            if (_fighter != value && value!=null) {
                if (_combos != null) {
                    _combos.OnCombo -= OnComboHander;
                    _combos.OnPossible -= OnPossibleHander;
                    _combos.OnReset -= OnResetHander;
                }
                _fighter = value;
                // _combos is swapped before subscribing, so every later handler iterates the new
                // fighter's combo list.
                _combos = Fighter.GetComponent<FighterCombo>();
                _combos.OnCombo += OnComboHander;
                _combos.OnPossible += OnPossibleHander;
                _combos.OnReset += OnResetHander;
                // Widgets are built only while _widgets is null, so a later fighter keeps the list
                // built for the first one.
                CreateWidgets();
            }
        }
    }

    /// <summary>
    /// Points at the most recently awakened panel and is cleared in OnDestroy.
    /// </summary>
    public static ComboHintPanel I { get; private set; }
    private FighterCombo _combos;
    private List<ComboWidget> _widgets; 
    public UIGrid Grid;
    private UIPanel _uiPanel;

    public ComboWidget ComboWidgetPrefab;

    private void Awake() {
        I = this;
        _uiPanel = GetComponent<UIPanel>();
    }

    void Update() {
    }

    private void CreateWidgets() {
        if (_widgets == null && _combos!=null) {
            if (ComboWidgetPrefab) {
                _widgets = new List<ComboWidget>();
                foreach (Combo combo in _combos.Combos) {
                    var widget = Instantiate(ComboWidgetPrefab) as ComboWidget;
                    if (widget) {
                        widget.Parameter = new ComboWidgetArg(combo);
                        // Widgets wait under the UIRoot, off to the side at scale zero, until
                        // SetToGrid moves them into Grid at unit scale.
                        widget.transform.parent = FindObjectOfType<UIRoot>().transform;
                        widget.transform.localPosition = new Vector3(1000,1000,1000);
                        widget.transform.localScale = Vector3.zero;
                        widget.transform.localRotation = Quaternion.identity;
                        widget.Deactive();
                        _widgets.Add(widget);
                    }
                }
            }
        }
    }

    private void OnDestroy() {
        I = null;
    }

    /// <summary>
    /// The object is activated before CheckStatus, so its icons take the look of the combo's
    /// current Status and Index; callers run Grid.Reposition afterwards to lay it out.
    /// </summary>
    private void SetToGrid(ComboWidget widget) {
        if (widget && Grid) {
            widget.gameObject.SetActive(true);
            widget.CheckStatus();
            widget.transform.parent = Grid.transform;
            widget.transform.localPosition = Vector3.zero;
            widget.transform.localScale = Vector3.one;
            widget.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// The widget stays parented to Grid and is only deactivated; a widget that Find did not locate
    /// fails the Unity bool check and is skipped.
    /// </summary>
    private void RemoveFromGrid(ComboWidget widget) {
        if (widget && Grid) {
            widget.Deactive();
            widget.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides every widget whose combo Id is absent from arr, using a linear scan per combo. For
    /// example, combos A, B and C with arr [B] hide A and C. An empty arr hides all of them, and a
    /// null arr hides none.
    /// </summary>
    private void RemoveAllUnpossible(Combo[] arr) {
        if (arr != null) {
            foreach (var combo in this._combos.Combos) {
                var isHave = false;
                for (var i=0; i<arr.Length;i++) {
                    if (combo.Id == arr[i].Id) {
                        isHave = true;
                        break;
                    }
                }
                if (!isHave) {
                    
                    RemoveFromGrid(_widgets.Find(c=>c.Parameter.Id==combo.Id));
                }
            }
        }
    }

    private void ShowPossible(Combo[] arr) {
        if (arr != null && arr.Length > 0) {
            for (var i = 0; i < arr.Length; i++) {
                SetToGrid(_widgets.Find(c => c.Parameter.Id == arr[i].Id));
            }
        }
    }

    /// <summary>
    /// Cancels any running fade and restores full alpha so the finished combo is visible, then
    /// leaves only its widget in the grid.
    /// </summary>
    private void OnComboHander(IFighter fighter, Combo arg)
    {
        HOTween.Kill(_uiPanel);
        _uiPanel.alpha = 1;
        ComboWidget wwidget = null;
        wwidget = _widgets.Find(c => c.Parameter.Id == arg.Id);
        wwidget.Active();

        foreach (var combo in this._combos.Combos) {
            if(combo.Id!=arg.Id)
                RemoveFromGrid(_widgets.Find(c=>c.Parameter.Id==combo.Id)); 
        }

        if (Grid) {
            Grid.Reposition();
        }
        // The coroutine is started by name so the handlers below can cancel it with
        // StopCoroutine("RemoveAll").
        StartCoroutine("RemoveAll", 1f);
    }

    private void OnPossibleHander(Combo[] arr) {
        // Stopping the pending timer first keeps a previous combo's one-second cleanup from hiding
        // hints that are about to be shown.
        StopCoroutine("RemoveAll");
        HOTween.Kill(_uiPanel);
        _uiPanel.alpha = 1;
        // Hiding runs before showing, so a combo still in arr stays visible after both steps.
        RemoveAllUnpossible(arr);
        ShowPossible(arr);
        if (Grid) {
            Grid.Reposition();
        }
        // The fade starts from the alpha of 1 set above and reaches 0 after two seconds.
        HOTween.To(_uiPanel,2, new TweenParms().Prop("alpha",0));
    }

    /// <summary>
    /// Waits wait seconds, then hides every widget; OnPossibleHander and OnResetHander cancel it
    /// first.
    /// </summary>
    IEnumerator RemoveAll(float wait) {
        yield return new WaitForSeconds(wait);
        foreach (var combo in this._combos.Combos) {
            RemoveFromGrid(_widgets.Find(c=>c.Parameter.Id==combo.Id)); 
        }
        
    }

    /// <summary>
    /// Unlike the other handlers, this one leaves alpha wherever the killed tween stopped.
    /// </summary>
    private void OnResetHander() {
        HOTween.Kill(_uiPanel);
        StopCoroutine("RemoveAll");
        foreach (var combo in this._combos.Combos) {
            RemoveFromGrid(_widgets.Find(c=>c.Parameter.Id==combo.Id)); 
        }
    }
}

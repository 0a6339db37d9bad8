using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using UnityEngine;
using com.VelteRel.Utils;

public class BonusImpactHintPanel : MonoBehaviour
{

    public DirectionType Direction;

    public Timer Timer;
    private com.VelteRel.Games.TribalFight.Data.Fighter.IFighter _fighter;
    private FighterBonusImpact _bonusImpact;

    private BonusImpactWidget _widget;
    public UIGrid Grid;

    public BonusImpactWidget BonusImpactWidgetPrefab;

    public com.VelteRel.Games.TribalFight.Data.Fighter.IFighter Fighter
    {
        get { return _fighter; }
        set
        {
            // Only a new, non-null fighter rewires anything; assigning the same fighter or null
            // keeps the current subscriptions and widget. Each such assignment builds a fresh
            // widget and replaces _widget.
            if (_fighter != value && value != null)
            {
                _fighter = value;
                _bonusImpact = Fighter.GetComponent<FighterBonusImpact>();
                _bonusImpact.OnGenerated += OnGeneratedHander;
                _bonusImpact.OnStarted += OnStartedHander;
                _bonusImpact.OnStoped += OnStopedHander;
                _bonusImpact.OnOpen += OnOpenHander;
                CreateWidget();
            }
        }
    }

    /// <summary>
    /// Reveals only the first count icons in sequence order, so count must not exceed the number of
    /// icons the widget built.
    /// </summary>
    void OnOpenHander(int count)
    {
        SetToGrid(_widget);
        _widget.Show(count);
    }

    void OnGeneratedHander()
    {
        // The widget reads the sequence from its new parameter to point each icon before it is
        // shown.
        _widget.Parameter = new BonusImpactWidgetArg(_bonusImpact.GetLastGeneratedRandomSequence());
        SetToGrid(_widget);
        _widget.ShowAll();
        // Once the four seconds pass, HideByTime calls _bonusImpact.Start, which leads to
        // OnStartedHander.
        StartCoroutine(HideByTime(4.0f));
    }

    void OnStartedHander()
    {
        _widget.HideAll();
        if (Timer)
        {
            Timer.gameObject.SetActive(true);
            // The Timer object is switched on here and off again in OnStopedHander, so it shows
            // only while a bonus impact runs.
            Timer.StartTime(5);
        }
    }

    void OnStopedHander()
    {
        this._widget.HideAll();
        this.RemoveFromGrid(_widget);
        if (this.Timer)
        {
            this.Timer.StopTimer();
            this.Timer.gameObject.SetActive(false);
        }
    }

    IEnumerator HideByTime(float time)
    {
        yield return new WaitForSeconds(time);
        RemoveFromGrid(_widget);
        if (_bonusImpact!=null)
        {
            // Starting the bonus impact only after the full sequence was on screen gives the
            // player the whole preview before input counts.
            _bonusImpact.Start();
        }
    }

    public static BonusImpactHintPanel I { get; private set; }

    void Awake()
    {
        I = this;
    }

    private void CreateWidget()
    {
        if (_bonusImpact != null && BonusImpactWidgetPrefab)
        {
            _widget = Instantiate(BonusImpactWidgetPrefab) as BonusImpactWidget;
            if (_widget)
            {
                // The widget needs a UIRoot in the scene to be parented under.
                _widget.transform.parent = UnityEngine.Object.FindObjectOfType<UIRoot>().transform;
                // Far off and at zero scale, the widget stays out of sight until SetToGrid
                // reparents it with unit scale.
                _widget.transform.localPosition = new Vector3(1000, 1000, 1000);
                _widget.transform.localScale = Vector3.zero;
                _widget.transform.localRotation = Quaternion.identity;
                _widget.Active();
            }
        }
    }

    void OnDestroy()
    {
        I = null;
    }

    private void SetToGrid(BonusImpactWidget widget)
    {
        if (widget && Grid)
        {
            widget.gameObject.SetActive(true);
            widget.transform.parent = Grid.transform;
            widget.transform.localPosition = Vector3.zero;
            widget.transform.localScale = Vector3.one;
            widget.transform.localRotation = Quaternion.identity;
        }
    }

    private void RemoveFromGrid(BonusImpactWidget widget)
    {
        // Deactivating leaves the widget under Grid; the next SetToGrid only resets its transform
        // and shows it again.
        if (widget && Grid)
        {
            widget.Deactive();
            widget.gameObject.SetActive(false);
        }
    }
}

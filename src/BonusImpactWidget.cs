/*
 * Displays a row of swipe icons that spell out a command sequence. On its first parameter read it
 * builds five SwipeIcons under Grid and lays them out. Each read then sets every icon's active
 * colour and points icon i at the direction of Sequence[i]. ShowAll, Show and HideAll switch icons
 * on or off, and Update re-activates every icon each frame.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class BonusImpactWidget : HasParameter
{
    public SwipeIcon SwipeIconPrefab;

    public Color Color;

    /// <summary>
    /// Stays null until a parameter is read with Grid and SwipeIconPrefab both set; every method
    /// except ReadParameter checks for null.
    /// </summary>
    private List<SwipeIcon> _widgets;

    public UIGrid Grid;

    public IBonusImpactWidgetArg Parameter
    {
        get { return (IBonusImpactWidgetArg) base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (_widgets == null)
        {
            CreateWidgets();
        }

        // Index i walks the icons and the sequence together, so Sequence must hold at least as
        // many commands as there are icons, five when all were created.
        for (int i = 0; i < _widgets.Count; i++)
        {
            _widgets[i].ActiveColor = Color;
            switch (Parameter.Sequence[i])
            {
                case CommandType.Down:
                    _widgets[i].Direction = SwipeIcon.SwipeIconDirection.Down;
                    break;
                case CommandType.Up:
                    _widgets[i].Direction = SwipeIcon.SwipeIconDirection.Up;
                    break;
                case CommandType.Left:
                    _widgets[i].Direction = SwipeIcon.SwipeIconDirection.Left;
                    break;
                case CommandType.Right:
                    _widgets[i].Direction = SwipeIcon.SwipeIconDirection.Right;
                    // A command other than the four directions leaves that icon's previous
                    // direction unchanged.
                    break;
            }
        }

    }

    private void CreateWidgets()
    {
        if (Grid && SwipeIconPrefab)
        {
            _widgets = new List<SwipeIcon>();
            // The icon count is fixed at five; a failed Instantiate skips that slot, leaving fewer
            // icons.
            for (int i = 0; i < 5; i++)
            {
                SwipeIcon widget = Instantiate(SwipeIconPrefab) as SwipeIcon;
                if (widget)
                {
                    widget.transform.parent = Grid.transform;
                    widget.transform.localPosition = Vector3.zero;
                    widget.transform.localScale = Vector3.one;
                    widget.transform.localRotation = Quaternion.identity;
                    _widgets.Add(widget);
                }
            }
            // Laying out the grid once after all icons are added puts them side by side in
            // creation order.
            Grid.Reposition();
        }
    }

    public void ShowAll()
    {
        if (_widgets != null)
        {
            for (int i = 0; i < _widgets.Count; i++)
            {
                _widgets[i].gameObject.SetActive(true);
                _widgets[i].Active();
            }
        }
    }

    public void Show(int count)
    {
        if (_widgets != null)
        {
            // Indexes icons from the first, so a count of 3 shows icons 0 to 2; a count above the
            // icon count runs past the list.
            for (int i = 0; i < count; i++)
            {
                _widgets[i].gameObject.SetActive(true);
                _widgets[i].Active();
            }
        }
    }

    public void HideAll()
    {
        if (_widgets != null)
        {
            for (int i = 0; i < _widgets.Count; i++)
            {
                _widgets[i].gameObject.SetActive(false);
                _widgets[i].Deactive();
            }
        }
    }

    void Start () {
	
	}

    void Update()
    {
        // Re-activating every icon each frame means only HideAll's SetActive(false) keeps an icon
        // off screen.
        Active();
    }

    public void Deactive()
    {
        if (_widgets != null)
        {
            for (int i = 0; i < _widgets.Count; i++)
            {
                _widgets[i].Deactive();
            }
        }
    }

    public void Active()
    {
        if (_widgets != null)
        {
            for (int i = 0; i < _widgets.Count; i++)
            {
                _widgets[i].Active();
            }
        }
    }
}

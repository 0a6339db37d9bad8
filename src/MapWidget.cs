/*
 * Shows one map entry in a grid: its number, plus either the active or the inactive look depending
 * on the parameter's Active flag. ReadParameter draws the first state. Update redraws only when
 * Active differs from the last drawn value, so a map that unlocks while visible flips without
 * being rebuilt. A click forwards to the parameter's Load.
 */
using System;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class MapWidget : HasParameter
{
    public UILabel IndexLabel;
    public GameObject Active;
    public GameObject Deactive;

    /// <summary>
    /// Last Active value drawn; Update compares against it each frame to detect a change.
    /// </summary>
    private bool _prevStateActiveFlag;
    private int levels;

    #region Parameter

    public IMapWidgetArg Parameter
    {
        get
        {
            return (IMapWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    #endregion

    #region ReadedParameter

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (this.IndexLabel)
        {
            this.IndexLabel.text = Parameter.Index.ToString();
        }
		this.Active.SetActive(this.Parameter.Active);
		this.Deactive.SetActive(!this.Parameter.Active);
        RepositionCollider();

        this._prevStateActiveFlag = Parameter.Active;
    }

    #endregion

    public void OnClick()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Load();
        }
    }

    void Update()
    {
        if (this.Parameter != null && this._prevStateActiveFlag != Parameter.Active)
        {
            this.Active.SetActive(this.Parameter.Active);
			this.Deactive.SetActive(!this.Parameter.Active);
            RepositionCollider();
            this._prevStateActiveFlag = Parameter.Active;
        }
    }

    /// <summary>
    /// When inactive, the BoxCollider centre moves far off to (10000, 10000) instead of being
    /// disabled, so clicks on a locked map miss; active maps keep it at the origin. Expects a
    /// BoxCollider on this object.
    /// </summary>
    void RepositionCollider()
    {
        if (this.Parameter.Active)
        {
            this.transform.GetComponent<BoxCollider>().center = Vector2.zero;
        }
        else
        {
            this.transform.GetComponent<BoxCollider>().center = new Vector2(10000f, 10000f);
        }
    }
}

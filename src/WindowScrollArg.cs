/*
 * Window arguments for WindowScroll that snapshot the current scroll's fragment count when built;
 * UpdateData takes a fresh snapshot. IsCollected always reads ScrollManager live rather than the
 * snapshot. Close hides the window through WindowsManager. The tutorial variant differs only in
 * setting IsTutorialMode and skipping the debug log.
 */
using com.VelteRel.Games.TribalFight.Scroll;
using UnityEngine;

public class WindowScrollArg : IWindowScrollArg
{
    private int _scrollCount;

    public WindowScrollArg()
    {
        IsTutorialMode = false;
        this._scrollCount = ScrollManager.I.CurrentlyScroll.Fragments;
        Debug.Log("_scrollCount " + _scrollCount);
    }
	public void UpdateData()
	{
		this._scrollCount = ScrollManager.I.CurrentlyScroll.Fragments;
	}
    public void Close()
    {
        WindowsManager.HideWindow<WindowScroll>();
    }

    /// <summary>
    /// Returns the count from the last snapshot, so it can lag behind ScrollManager until
    /// UpdateData runs.
    /// </summary>
    public int scrollCount
    {
        get
        {
            return this._scrollCount;
        }
    }

    public bool IsCollected
    {
        get
        {
            return ScrollManager.I.CurrentlyScroll.IsCollected;
        }
    }
    public bool IsTutorialMode { get; private set; }
}

public class WindowTutorialScrollArg : IWindowScrollArg
{
    private int _scrollCount;
    public WindowTutorialScrollArg()
    {
        IsTutorialMode = true;
        this._scrollCount = ScrollManager.I.CurrentlyScroll.Fragments;

    }
	public void UpdateData()
	{
		this._scrollCount = ScrollManager.I.CurrentlyScroll.Fragments;
	}
	public void Close()
    {
        WindowsManager.HideWindow<WindowScroll>();
    }

    public int scrollCount
    {
        get
        {
            return this._scrollCount;
        }
    }

    public bool IsCollected
    {
        get
        {
            return ScrollManager.I.CurrentlyScroll.IsCollected;
        }
    }
    public bool IsTutorialMode { get; private set; }
}

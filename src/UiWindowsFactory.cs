/*
 * Builds windows from a list of prefabs, caches each created instance, and tracks which windows
 * are visible. An injected reposition strategy uses that list to order the windows and to place a
 * shared modal background. CreateWindow instantiates a prefab under this object, hides it, and
 * subscribes to its AfterShow and AfterHide events. Those handlers keep _visibleWindows in show
 * order, rerun repositioning, show, move or hide the background, and then raise the factory's own
 * events. GetWindow returns a cached instance or creates one, and the Hide methods work on a
 * snapshot of the visible list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base class for any windows factory class.
/// </summary>
public abstract class UiWindowsFactory : UiBase
{
    public Camera Camera;    

    public List<UiWindow> WindowPrefabs;    

    /// <summary>
    /// May be null, in which case every reposition call does nothing and windows and background
    /// keep the positions set at creation.
    /// </summary>
    private readonly IWindowReposition _reposition;

    /// <summary>
    /// Initializes a new instance of the <see cref="UiWindowsFactory"/> class.
    /// </summary>
    /// <param name="reposition">Reposition technology for all opened windows.</param>
    protected UiWindowsFactory(IWindowReposition reposition)
    {
        _reposition = reposition;
    }

    #region Parameters

    public Transform ModalWindowBackgroundPrefab;    

    #endregion

    #region Events

    event EventHandler afterShow;
    event EventHandler afterHide;

    public event EventHandler AfterShow
    {
        add { afterShow += value; }
        remove { afterShow -= value; }
    }

    public event EventHandler AfterHide
    {
        add { afterHide += value; }
        remove { afterHide -= value; }
    }

    #endregion

    #region Properties

    public int VisibleWindowsCount
    {
        get { return _visibleWindows.Count; }
    }    

    #endregion

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        // SetCamera runs before the background is created, and the background starts hidden.
        base.Awake();
        SetCamera();
        CreateWindowBackground();
    }

    /// <summary>
    /// Compares the exact runtime type, so a visible subclass of T does not count as open.
    /// </summary>
    public bool IsOpen<T>() where T : UiWindow
    {
        return _visibleWindows.Find(c => c.GetType() == typeof(T)) != null;
    }

    #region Creation

    /// <summary>
    /// Holds every instance this factory has created, visible or not; both GetWindow overloads
    /// search it before creating another.
    /// </summary>
    readonly List<UiWindow> _singletonWindows = new List<UiWindow>();

    /// <summary>
    /// Creates the window from the specified prefab.
    /// </summary>
    /// <typeparam name="T">The object type.</typeparam>
    /// <returns>The creates window.</returns>
    protected virtual T CreateWindow<T>() where T : UiWindow
    {
        // Takes the first prefab assignable to T, so list order decides between a base type and
        // its subclasses.
        UiWindow prefap = WindowPrefabs.Find(c => c is T);

        // Uses Unity's object truth test, which is false for null and for destroyed objects; with
        // no matching prefab the caller gets null.
        if (prefap)
        {
            T window = (T)Instantiate(prefap);

            Transform windowObject = window.transform;
            windowObject.parent = transform;
            windowObject.localPosition = Vector3.zero;
            windowObject.localRotation = Quaternion.identity;
            windowObject.localScale = Vector3.one;
            // Copying the prefab name removes the "(Clone)" suffix Instantiate adds, and
            // GetWindow(string) compares against this name.
            windowObject.name = prefap.name;
            // Hide runs before the event subscriptions, so this first hide does not reach
            // OnWindowHide or the factory's AfterHide.
            window.Hide();
            window.AfterShow += OnWindowShow;
            window.AfterHide += OnWindowHide;
            _singletonWindows.Add(window);

            return window;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Ordered by show time: a window shown again moves to the end, and the reposition strategy
    /// receives the windows in this order.
    /// </summary>
    readonly List<UiWindow> _visibleWindows = new List<UiWindow>();    

    #endregion

    #region Window background

    Transform _modalWindowBackground;

    /// <summary>
    /// Creates the background only once and only when a prefab is assigned; it starts hidden so
    /// nothing is covered until a window is shown.
    /// </summary>
    void CreateWindowBackground()
    {
        if (ModalWindowBackgroundPrefab != null && _modalWindowBackground == null)
        {
            _modalWindowBackground = (Transform)Instantiate(ModalWindowBackgroundPrefab);
            Transform backgroundTransform = _modalWindowBackground.transform;
            backgroundTransform.parent = transform;
            backgroundTransform.localPosition = Vector3.zero;
            backgroundTransform.localScale = Vector3.one;
            backgroundTransform.rotation = Quaternion.identity;
            _modalWindowBackground.name = ModalWindowBackgroundPrefab.name;
            HideModalWindowBackground();
        }
    }

    /// <summary>
    /// StartDepth and DepthStep are passed unchanged to the reposition strategy together with the
    /// visible list.
    /// </summary>
    public int StartDepth = 20;

    public int DepthStep = 20;

    #endregion

    /// <summary>
    /// Empty hook that subclasses override; Awake calls it before the background is created.
    /// </summary>
    protected virtual void SetCamera()
    {

    }

    /// <summary>
    /// The hidden window leaves the list first, so repositioning and the background check see only
    /// the windows still open; the background moves to stay among them, or hides when none remain.
    /// </summary>
    void OnWindowHide(object sender, EventArgs e)
    {
        _visibleWindows.Remove((UiWindow)sender);
        RepositionWindows();

        if (IsShowModalBackground())
        {
            RepositionModalWindowBackground();
        }
        else
        {
            HideModalWindowBackground();
        }

        if (afterHide != null)
        {
            afterHide(sender, new EventArgs());
        }
    }

    void OnWindowShow(object sender, EventArgs e)
    {
        UiWindow window = (UiWindow)sender;
        // Remove then Add keeps one entry per window and moves a window shown again to the end:
        // showing A, then B, then A again leaves B, A.
        _visibleWindows.Remove(window);
        _visibleWindows.Add(window);
        RepositionWindows();

        if (IsShowModalBackground())
        {
            ShowModalWindowBackground();
        }
        else
        {
            HideModalWindowBackground();
        }

        if (afterShow != null)
        {
            afterShow(sender, new EventArgs());
        }
    }

    /// <summary>
    /// Subclasses override this to decide when the background appears; by default any visible
    /// window shows it.
    /// </summary>
    protected virtual bool IsShowModalBackground()
    {
        return _visibleWindows.Count > 0;
    }

    #region Find window

    /// <summary>
    /// Matches by exact type and game object name. With no match it creates a window from the first
    /// prefab assignable to T, named after that prefab, which may differ from windowName. It throws
    /// ArgumentException when no prefab fits.
    /// </summary>
    public T GetWindow<T>(string windowName) where T : UiWindow
    {
        UiWindow window = _singletonWindows.Find(w => w.GetType() == typeof(T) && w.name == windowName);

        if (window == null)
        {
            window = CreateWindow<T>();

            if (window == null)
            {
                throw new ArgumentException(string.Format("{0} {1} has no window of type {2} with name {3}.", GetType(), name, typeof(T).FullName, windowName));
            }
        }

        return (T)window;
    }

    /// <summary>
    /// Also matches a cached window of the prefab's concrete type, so asking for a base type
    /// returns the instance made from the derived prefab instead of creating a second one.
    /// </summary>
    public T GetWindow<T>() where T : UiWindow
    {
        UiWindow prefab = WindowPrefabs.Find(c => c is T);
        UiWindow window = _singletonWindows.Find(w => w.GetType() == typeof(T) || (prefab != null && w.GetType() == prefab.GetType()));
       
        if (window == null)
        {            
            window = CreateWindow<T>();
           
            if (window == null)
            {               
                throw new ArgumentException(string.Format("{0} {1} has no window of type {2}.", GetType(), name, typeof(T).FullName));
            }
        }
        
        return (T)window;
    }    

    #endregion

    #region Reposition

    void RepositionWindows()
    {
        if (_reposition != null)
        {
            _reposition.RepositionWindows(_visibleWindows, StartDepth, DepthStep);
        }
    }

    private void ShowModalWindowBackground()
    {
        if (_modalWindowBackground == null)
        {
            return;
        }

        // Repositions before activating, so the background appears already placed among the
        // current windows.
        RepositionModalWindowBackground();
        SetActive(_modalWindowBackground.gameObject, true);
    }

    private void RepositionModalWindowBackground()
    {
        if (_reposition != null)
        {
            _reposition.RepositionModalWindowBackground(_modalWindowBackground, _visibleWindows, StartDepth, DepthStep);
        }
    }

    private void HideModalWindowBackground()
    {
        if (_modalWindowBackground == null)
        {
            return;
        }

        SetActive(_modalWindowBackground.gameObject, false);
    }

    #endregion

    #region Hide windows

    public virtual void HideAllWindows()
    {
        // Iterates over a copy because each Hide reaches OnWindowHide, which removes the window
        // from _visibleWindows; a cancelled Hide leaves that window visible.
        UiWindow[] allWindows = _visibleWindows.ToArray();

        for (int i = 0; i < allWindows.Length; ++i)
        {
            UiWindow window = allWindows[i];
            window.Hide();
        }        
    }

    public virtual void HideAllWindowsExcept<T>() where T : UiWindow
    {
        UiWindow[] items = _visibleWindows.ToArray();
        
        for (int i = 0; i < items.Length; ++i)
        {            
            UiWindow window = items[i];
            
            // Compares exact types, so subclasses of T are hidden as well.
            if (window.GetType() != typeof(T))
            {
                window.Hide();
            }
        }
    }

    public virtual void HideAllButFirstWindows()
    {
        UiWindow[] allWindows = _visibleWindows.ToArray();

        // Starting at 1 keeps index 0, the earliest-shown window that is still visible, and hides
        // the rest.
        for (int i = 1; i < allWindows.Length; i++)
        {
            UiWindow window = allWindows[i];
            window.Hide();
        }
    }

    #endregion    
}

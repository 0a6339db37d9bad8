/*
 * Lets a UI component either be assigned an IParameter or inherit the nearest one from its parent
 * transforms. It keeps an ISubscribe parameter subscribed while the component is alive and
 * enabled. Awake and OnEnable subscribe the parameter, and OnDisable and OnDestroy unsubscribe it.
 * The UiBase base calls do the same for the component itself.
 */
using UnityEngine;
using System;
using com.VelteRel.Games.TribalFight;

public class HasParameter : UiBase, IHasParameter
{
    private IParameter _parameter;
    
    public IParameter Parameter
    {
        // An assigned parameter wins. Otherwise every read searches the parents again, and nothing
        // is cached.
        get { return _parameter ?? FindParameterInParents(transform); }
        set
        {
            _parameter = value;
            // Assigning null makes later reads fall back to the parents, but IsParameterSet keeps
            // its old value and ReadParameter is skipped.
            if (_parameter != null)
            {
                IsParameterSet = true;
                ReadParameter();
            }
        }
    }
    public bool IsParameterSet
    {
        get;
        private set;
    }

    public static IParameter FindParameterInParents(Transform transform)
    {
        if (transform == null || transform.parent == null)
        {
            return null;
        }
        // The search starts at the parent and stops at the first IHasParameter, returning its
        // Parameter even when that is null.
        IHasParameter parentParameter = transform.parent.GetComponent(typeof(IHasParameter)) as IHasParameter;
        if (parentParameter != null)
        {
			return parentParameter.Parameter;
        }
        return FindParameterInParents(transform.parent);
    }

    protected virtual void ReadParameter()
    {
        var parameter = Parameter as ISubscribe;
        if (parameter != null)
            parameter.Subscribe();
    }

    /// <summary>
    /// Awake, OnEnable and every non-null assignment each call Subscribe, so a parameter can
    /// receive it repeatedly without an Unsubscribe in between.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        var parameter = Parameter as ISubscribe;
        if (parameter != null)
            parameter.Subscribe();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        var parameter = Parameter as ISubscribe;
        if (parameter != null)
            parameter.Unsubscribe();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        var parameter = Parameter as ISubscribe;
        if (parameter != null)
            parameter.Unsubscribe();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        var parameter = Parameter as ISubscribe;
        if (parameter != null)
            parameter.Subscribe();
    }
}

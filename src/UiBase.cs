/*
 * Abstract UI base whose lifecycle hooks act on a component that implements ISubscribe. Awake and
 * OnEnable subscribe it, and OnDisable and OnDestroy unsubscribe it. SetActive is an empty
 * overridable hook.
 */
using UnityEngine;

public abstract class UiBase : MonoBehaviour
{
    protected virtual void SetActive(GameObject go, bool active)
    {
    }


    protected virtual void Awake()
    {
        var subscriber = this as ISubscribe;
        if (subscriber != null)
            subscriber.Subscribe();
    }

    protected virtual void OnDestroy()
    {
        var subscriber = this as ISubscribe;
        if (subscriber != null)
            subscriber.Unsubscribe();
    }

    protected virtual void OnDisable()
    {
        var subscriber = this as ISubscribe;
        if (subscriber != null)
            subscriber.Unsubscribe();
    }

    protected virtual void OnEnable()
    {
        var subscriber = this as ISubscribe;
        if (subscriber != null)
            subscriber.Subscribe();
    }
}

[System.Obsolete]
public class UiScreen : UiWindow
{

}

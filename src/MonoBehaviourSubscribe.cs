/*
 * Base behaviour that subscribes a subclass implementing ISubscribe in OnEnable and unsubscribes
 * it in OnDisable and OnDestroy. Unlike UiBase, its Awake is an empty overridable hook.
 */
using UnityEngine;

public class MonoBehaviourSubscribe : MonoBehaviour
{

    protected virtual void Awake()
    {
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

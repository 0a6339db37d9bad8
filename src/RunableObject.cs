/*
 * Base for MonoBehaviours that can be started through a single Run call.
 */
using UnityEngine;

public abstract class RunableObject : MonoBehaviour
{
    public abstract void Run();
}

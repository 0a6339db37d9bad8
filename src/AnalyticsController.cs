/*
 * A MonoBehaviour whose Start is empty, so attaching it has no effect.
 */
using UnityEngine;

public class AnalyticsController : MonoBehaviour
{
    void Start()
    {
    }
}

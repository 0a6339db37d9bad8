using UnityEngine;
using com.VelteRel.Games;

/// <summary>
/// Empty scene component.
/// </summary>
public class ScenesManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}

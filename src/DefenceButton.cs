/*
 * Empty MonoBehaviour; its Start and Update methods do nothing.
 */
using UnityEngine;

public class DefenceButton : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}

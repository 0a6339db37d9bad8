/*
 * MonoBehaviour with empty Start and Update, so it does nothing.
 */
using UnityEngine;

public class FighterAnimator : MonoBehaviour
{

    void Start()
    {
    
    }
    

    void Update()
    {

    }
}

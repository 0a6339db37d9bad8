/*
 * Persists across scene loads and, five minutes after Start, simulates one attack that costs the
 * current scroll a fragment on a loss.
 */
using System;
using System.Collections;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Scroll;

public class EmulationAttacks : MonoBehaviour
{
    public EmulationAttacks()
    {
        
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    IEnumerator Attack()
    {
        yield return new WaitForSeconds(300);
        System.Random r = new System.Random();

        // Next(0,100) yields 0–99, so a win needs 51–99, which is 49 of 100 outcomes.
        bool isWin = r.Next(0, 100) > 50;
        

        if (!isWin)
        {
            ScrollManager.I.CurrentlyScroll.RemoveFragmente();
        }
    }


    // Use this for initialization
    void Start ()
    {
        StartCoroutine("Attack");
    }

    // Update is called once per frame
    void Update ()
    {
    
    }
}

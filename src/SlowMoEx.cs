/*
 * Short slow-motion effect produced by stepping Time.timeScale down and back up in a coroutine.
 */
using UnityEngine;
using System.Collections;


public class SlowMoEx : MonoBehaviour
{
    /// <summary>
    /// Static, so at most one effect runs at a time across all instances.
    /// </summary>
    static bool IsActive = false;

    public SlowMoEx Init()
    {
        return this;
    }

    public void PlaySlowMoFx()
    {
        this.StopCoroutine("SlowMoFx");
        // Resets time to normal speed before deciding whether to start the effect.
        Time.timeScale = 1.0f;
        if (!IsActive)
        {
            StartCoroutine(SlowMoFx());
        }
    }

    /// <summary>
    /// After 0.1 s, the scale drops by 0.2 per frame until it is at or below 0.4. It holds for 0.2
    /// s, then rises by 0.2 per frame until it reaches 1.0. WaitForSeconds counts scaled time, so
    /// the hold lasts longer in real time.
    /// </summary>
    static IEnumerator SlowMoFx()
    {
        IsActive = true;
        yield return new WaitForSeconds(0.1f);

        while (Time.timeScale > 0.4f)
        {
            Time.timeScale -= 0.2f;
            yield return null;
        }

        yield return new WaitForSeconds(0.2f);

        while (Time.timeScale < 1.0f)
        {
            Time.timeScale += 0.2f;
            yield return null;
        }
        IsActive = false;
    }
}

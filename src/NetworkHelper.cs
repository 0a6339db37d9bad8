using System.Collections;
using UnityEngine;

public class NetworkHelper : MonoBehaviour
{
    private int _ping_count;
    private float _ping_state;
    private Coroutine _ping_work;

    private float _ping_update_time = 3.0f; // change to any time you want
    private string _ping_ip = "203.0.113.10"; // ip to ping should not contain "http://"

    /// <summary>
    /// Running average in milliseconds over all completed pings, e.g. three pings totalling 240
    /// give 80.
    /// </summary>
    public int CurentPing
    {
        get
        {
            return _ping_count == 0 ? 0 : (int)(_ping_state / _ping_count);
        }
    }

    // calls pings on our driver class

    public void Init()
    {
        // The first ping starts at once, then one starts every _ping_update_time seconds, 3 by
        // default.
        _ping_ip = UnityWebController.BaseUrl.Host;
        InvokeRepeating("PingRepeating", 0, _ping_update_time);
    }

    private void PingRepeating()
    {
        if (_ping_work != null)
            StopCoroutine(_ping_work);
        _ping_work = StartCoroutine(PingWork(_ping_ip));
    }

    // this function connects to target ip and calculates needed data

    private IEnumerator PingWork(string ip)
    {
        Ping ping = new Ping(ip);

        // wait for ping to finish when it finishesloop will break
        while (!ping.isDone)
        {
            yield return 0;
        }

        // Totals build up for the component's whole lifetime and are never reset.
        _ping_count++;
        _ping_state += ping.time;
    }
}

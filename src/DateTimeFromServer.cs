using System;
using System.Collections;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Fetches the current date from a web server and reports it through one of two callbacks, giving
/// up after a fixed timeout.
/// </summary>
public class DateTimeFromServer : MonoBehaviour
{
    /// <summary>
    /// Seconds measured against Time.time before the request is abandoned and the failure callback
    /// runs.
    /// </summary>
    private const float timeout = 30f;

    private bool isServerTimeRetrieved;
    private DateTime serverTimeData;

    private Action<DateTime> onServerTimeGet_Success;
    private Action onServerTimeGet_Failed;

    /// <summary>
    /// Each call replaces both stored callbacks, so a request still running reports to the newest
    /// pair.
    /// </summary>
    public void GetServerTime(Action<DateTime> callback_success, Action callback_failed)
    {
        onServerTimeGet_Success = callback_success;
        onServerTimeGet_Failed = callback_failed;
        StartCoroutine(requestServerTime());
    }

    private void TimeoutReached()
    {
        if (onServerTimeGet_Failed != null)
        {
            onServerTimeGet_Failed();
        }
    }

    private IEnumerator requestServerTime()
    {
        var www = new WWW("http://time.example/date.php");
        float requestStartTime = Time.time;
        while (!www.isDone)
        {
            // Polls every 0.05 real seconds, while the timeout check uses scaled Time.time, so a
            // paused time scale delays the timeout.
            yield return StartCoroutine(PMUtils.WaitForSecondsRealTime(0.05f));
            if (Time.time > requestStartTime + timeout)
            {
                TimeoutReached();
                yield break;
            }
        }
        if (www.error == null)
        {
            DateTime timeFromServer = DateTime.Parse(www.text);
            // Only the first successful response is cached; later responses still reach the
            // success callback.
            if (!isServerTimeRetrieved)
            {
                isServerTimeRetrieved = true;
                serverTimeData = timeFromServer;
            }

            if (onServerTimeGet_Success != null)
            {
                onServerTimeGet_Success(timeFromServer);
            }
        }
        else
        {
            if (onServerTimeGet_Failed != null)
            {
                onServerTimeGet_Failed();
            }
        }
    }
}

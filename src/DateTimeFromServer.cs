using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Fetches the current date from a web server and reports it through one of two callbacks, giving
/// up after a fixed timeout.
/// </summary>
public class DateTimeFromServer : MonoBehaviour
{
    /// <summary>
    /// Seconds measured against Time.realtimeSinceStartup before the request is abandoned and the
    /// failure callback runs.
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
        float requestStartTime = Time.realtimeSinceStartup;
        while (!www.isDone)
        {
            // Polls every 0.05 real seconds, and the timeout is in real seconds too, so a paused
            // time scale does not delay it.
            yield return StartCoroutine(PMUtils.WaitForSecondsRealTime(0.05f));
            if (Time.realtimeSinceStartup > requestStartTime + timeout)
            {
                TimeoutReached();
                yield break;
            }
        }
        DateTime timeFromServer;
        // The server's date is read in the invariant culture; text that is not a date fails.
        if (www.error == null && DateTime.TryParse(www.text, CultureInfo.InvariantCulture, DateTimeStyles.None, out timeFromServer))
        {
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

// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4): prints the screen it would send.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title) { Debug.Log("GoogleAnalyticsV4 LogScreen " + title); }
}

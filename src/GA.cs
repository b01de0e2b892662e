/*
 * Stores the most recently awakened instance in Ins so callers can forward screen names to Ga.
 */
using UnityEngine;

public class GA : MonoBehaviour {
	public static GA Ins;
	public GoogleAnalyticsV4 Ga;
	
	// Use this for initialization
	void Awake () {
		Ins = this;
	}
	
	public void LogScreen (string screen) {
		Ga.LogScreen(screen);
	}
}

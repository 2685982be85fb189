using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Hands the game's events to the analytics service.
/// </summary>
public class AnalyticsManager : MonoBehaviour {
	public static AnalyticsManager instance;

	void Awake () {
		instance = this;
	}

	public void SendEvent (string category, string action, string label = "", long value = -1) {
		Analytics.CustomEvent (category, new Dictionary<string, object> { { "action", action }, { "label", label }, { "value", value } });
	}
}

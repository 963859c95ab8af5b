/*
 * Sends custom analytics events through a scene instance that is found on demand.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticManager : MonoBehaviour {
	private static AnalyticManager instance = null;
	public static AnalyticManager Instance {
		get {
			if (instance == null) {
				instance = GameObject.FindObjectOfType<AnalyticManager>();
			}
			return instance;
		}
	}

	void Awake() {

	}

	/// <summary>
	/// Sends one event with a single parameter. For example, showReward sends "video_button" with
	/// "click reward" set to "reward20".
	/// </summary>
	public void logEvent(string eventname, string eventparam, object data) {
		Debug.Log(eventparam + " " + data);
		UnityEngine.Analytics.Analytics.CustomEvent(eventname, new Dictionary<string, object> {
			{ eventparam, data },
		});
	}
}

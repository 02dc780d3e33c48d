// Stand-in for the analytics plug-in: a hit is logged, not sent.
using UnityEngine;

public class Analytics {
	public static Analytics gua = new Analytics();
	public void sendEventHit(string category, string action) { Debug.Log("Analytics: " + category + " / " + action); }
}

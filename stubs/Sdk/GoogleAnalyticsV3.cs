// Stand-in for the Google Analytics plugin (GoogleAnalyticsV3 component, EventHitBuilder): prints each
// screen view or event instead of sending it.
using UnityEngine;

public class EventHitBuilder
{
	internal string category, action, label;
	public EventHitBuilder SetEventCategory(string c) { category = c; return this; }
	public EventHitBuilder SetEventAction(string a) { action = a; return this; }
	public EventHitBuilder SetEventLabel(string l) { label = l; return this; }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title) { Debug.Log("[Analytics] screen: " + title); }
	public void LogEvent(EventHitBuilder b) { Debug.Log("[Analytics] event: " + b.category + " / " + b.action + " / " + b.label); }
}

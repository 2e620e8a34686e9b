// Stand-in for the Android Native plugin's push service (GoogleCloudMessageService, OneSignal notifications).
// Init registers nothing; if the setting GAME_PUSH is set ("kind:amount[:message]", e.g. "esmeraldas:10") it raises,
// once per process, a notification whose additional data is { "brinde": "1", kind: amount }.
// Test hook: GoogleCloudMessageService.RaiseNotification(message, additionalData, isActive).
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	public static Action<string, Dictionary<string, object>, bool> ActionGameThriveNotificationReceived;
	private static bool settingRaised;

	public void InitOneSignalNotifications()
	{
		string setting = Environment.GetEnvironmentVariable("GAME_PUSH");
		if (string.IsNullOrEmpty(setting) || settingRaised) return;
		settingRaised = true;
		string[] parts = setting.Split(new[] { ':' }, 3);
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["brinde"] = "1";
		if (parts.Length > 1) data[parts[0]] = parts[1];
		RaiseNotification(parts.Length > 2 ? parts[2] : string.Empty, data, true);
	}

	// Test hook: delivers a notification to the subscribers now.
	public static void RaiseNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		Debug.Log("[Push] notification received: " + message);
		if (ActionGameThriveNotificationReceived != null) SdkAnswer.Run(() => ActionGameThriveNotificationReceived(message, additionalData, isActive));
	}

	internal static void ResetStandIn() { settingRaised = false; }
}

// Not a stand-in for any SDK: one call that puts every SDK stand-in back as at the start of a process
// (stores, ads, social data, settings already used), for tests. The game's subscriptions to the SDKs'
// static Actions are left as they are.
public static class SdkStandIns
{
	public static void Reset()
	{
		UnityEngine.Purchasing.UnityPurchasing.ResetStandIn();
		AndroidInAppPurchaseManager.ResetStandIn();
		ChartboostSDK.Chartboost.ResetStandIn();
		UnityEngine.Advertisements.Advertisement.ResetStandIn();
		UnityEngine.Social.ResetStandIn();
		GooglePlayConnection.ResetStandIn();
		GooglePlayManager.ResetStandIn();
		GooglePlaySavedGamesManager.ResetStandIn();
		GoogleCloudMessageService.ResetStandIn();
	}
}

// An SDK's answer reaches the game from outside the caller's code, as from the plugin's own message: an
// exception in the game's handler is reported like one in a script and does not unwind into the caller.
internal static class SdkAnswer
{
	internal static void Run(System.Action answer)
	{
		try { answer(); }
		catch (System.Exception e) { UnityEngine.World.Report(e); }
	}
}

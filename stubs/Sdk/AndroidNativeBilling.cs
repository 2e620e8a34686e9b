// Stand-in for the Android Native plugin's singleton base (SA_Singleton<T>: one kept object per type, made
// on first use) and its Google Play billing (AndroidInAppPurchaseManager and its inventory/result types).
// The store lists no products and answers every purchase as cancelled by the user (unpaid).
// Answers come through the static Actions before the call returns.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				instance = (T)go.AddComponent(typeof(T));
			}
			return instance;
		}
	}
}

public enum GooglePurchaseState { Purchased }

public class GoogleProductTemplate
{
	public string originalJson { get; internal set; }
}

public class GooglePurchaseTemplate
{
	public string SKU { get; internal set; }
	public GooglePurchaseState state { get; internal set; }
	public string originalJson { get; internal set; }
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products { get; } = new List<GoogleProductTemplate>();
	public List<GooglePurchaseTemplate> purchases { get; } = new List<GooglePurchaseTemplate>();
}

// response: 0 ok, 1 cancelled by the user, 3 billing unavailable, 4 item unavailable, 8 item not owned.
public class BillingResult
{
	public int response { get; private set; }
	public string message { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }
	public bool isSuccess { get { return response == 0; } }

	internal BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		this.response = response; this.message = message; this.purchase = purchase;
	}
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public static Action<BillingResult> ActionBillingSetupFinished;
	public static Action<BillingResult> ActionRetrieveProducsFinished;
	public static Action<BillingResult> ActionProductPurchased;
	public static Action<BillingResult> ActionProductConsumed;

	private static bool connected;

	public AndroidInventory inventory { get; } = new AndroidInventory();

	internal static void ResetStandIn() { connected = false; }

	public void loadStore()
	{
		connected = true;
		Answer(ActionBillingSetupFinished, new BillingResult(0, "Setup successful"));
	}

	public void retrieveProducDetails()
	{
		Answer(ActionRetrieveProducsFinished, connected ? new BillingResult(0, "Products retrieved") : Unavailable());
	}

	public void purchase(string sku)
	{
		BillingResult r = connected ? new BillingResult(1, "User canceled") : Unavailable();
		Debug.Log("[Google Play billing] purchase " + sku + ": " + r.message);
		Answer(ActionProductPurchased, r);
	}

	// Nothing is ever bought, so nothing is owned.
	public void consume(string sku)
	{
		Answer(ActionProductConsumed, new BillingResult(8, "Item not owned"));
	}

	private static BillingResult Unavailable() { return new BillingResult(3, "Billing service unavailable"); }

	private static void Answer(Action<BillingResult> action, BillingResult r) { if (action != null) SdkAnswer.Run(() => action(r)); }
}

// Stand-in for the Android Native plugin's singleton base (SA_Singleton<T>: one kept object per type, made
// on first use) and its Google Play billing (AndroidInAppPurchaseManager and its inventory/result types).
// The store lists the products a test offered and answers every purchase as cancelled unless a test paid it.
// Test hooks: AndroidInAppPurchaseManager.OfferProduct(sku), .PayNextPurchase(sku), .FailNextSetup().
// Answers come through the static Actions before the call returns.
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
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

	// The account's purchases outlive the store object, as on a device.
	private static AndroidInventory account = new AndroidInventory();
	private static readonly List<string> offered = new List<string>();
	private static readonly List<string> toPay = new List<string>();
	private static bool failNextSetup, connected;
	private static int orders;

	public AndroidInventory inventory { get { return account; } }

	// Test hooks.
	public static void OfferProduct(string sku) { if (!offered.Contains(sku)) offered.Add(sku); }
	public static void PayNextPurchase(string sku) { toPay.Add(sku); }
	public static void FailNextSetup() { failNextSetup = true; }
	internal static void ResetStandIn()
	{
		account = new AndroidInventory(); offered.Clear(); toPay.Clear();
		failNextSetup = connected = false; orders = 0;
	}

	public void loadStore()
	{
		connected = !failNextSetup;
		failNextSetup = false;
		Answer(ActionBillingSetupFinished, connected ? new BillingResult(0, "Setup successful") : Unavailable());
	}

	public void retrieveProducDetails()
	{
		if (!connected) { Answer(ActionRetrieveProducsFinished, Unavailable()); return; }
		account.products.Clear();
		foreach (string sku in offered)
		{
			JSONObject o = new JSONObject();
			o.Add("productId", sku); o.Add("type", "inapp"); o.Add("title", sku);
			o.Add("price", "US$ " + sku); o.Add("description", string.Empty);
			account.products.Add(new GoogleProductTemplate { originalJson = o.ToString() });
		}
		Answer(ActionRetrieveProducsFinished, new BillingResult(0, "Products retrieved"));
	}

	public void purchase(string sku)
	{
		BillingResult r;
		if (!connected) r = Unavailable();
		else if (!offered.Contains(sku)) r = new BillingResult(4, "Item unavailable");
		else if (!toPay.Remove(sku)) r = new BillingResult(1, "User canceled");
		else
		{
			string order = "order-" + (++orders);
			JSONObject o = new JSONObject();
			o.Add("orderId", order); o.Add("productId", sku); o.Add("purchaseToken", "token-" + order);
			GooglePurchaseTemplate p = new GooglePurchaseTemplate { SKU = sku, state = GooglePurchaseState.Purchased, originalJson = o.ToString() };
			account.purchases.Add(p);
			r = new BillingResult(0, "Purchase successful", p);
		}
		Debug.Log("[Google Play billing] purchase " + sku + ": " + r.message);
		Answer(ActionProductPurchased, r);
	}

	public void consume(string sku)
	{
		GooglePurchaseTemplate p = account.purchases.Find(x => x.SKU == sku);
		if (p != null) account.purchases.Remove(p);
		Answer(ActionProductConsumed, p != null ? new BillingResult(0, "Consumed", p) : new BillingResult(8, "Item not owned"));
	}

	private static BillingResult Unavailable() { return new BillingResult(3, "Billing service unavailable"); }

	private static void Answer(Action<BillingResult> action, BillingResult r) { if (action != null) SdkAnswer.Run(() => action(r)); }
}

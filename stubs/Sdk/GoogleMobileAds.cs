// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): an interstitial loads at once, "shows"
// nothing (one printed line) and closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		private AdRequest() { }

		public class Builder
		{
			public Builder() { }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; internal set; }
	}

	public class InterstitialAd
	{
		private readonly string adUnitId;
		private bool loaded, destroyed;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (destroyed) return;
			loaded = true;
			SdkAnswer.Run(() => { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); });
		}

		public bool IsLoaded() { return loaded && !destroyed; }

		// The user sees the ad and closes it: the closed event fires before Show returns.
		public void Show()
		{
			if (!IsLoaded()) return;
			loaded = false;
			Debug.Log("[AdMob] interstitial " + adUnitId + " shown and closed");
			SdkAnswer.Run(() => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
		}

		public void Destroy() { destroyed = true; loaded = false; }
	}
}

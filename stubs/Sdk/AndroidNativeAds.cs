// Stand-in for the Android Native plugin's AdMob banner (AndroidAdMobController, GoogleMobileAdBanner,
// GADBannerSize): a banner made by CreateAdBanner loads in the next frame (so the caller can first set
// OnLoadedAction and ShowOnLoad); showing it prints one line.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { FULL_BANNER, SMART_BANNER }

public class GoogleMobileAdBanner
{
	private readonly TextAnchor anchor;
	private readonly GADBannerSize size;
	private bool loaded, visible;

	public Action<GoogleMobileAdBanner> OnLoadedAction;
	public bool ShowOnLoad = true;

	internal GoogleMobileAdBanner(TextAnchor anchor, GADBannerSize size) { this.anchor = anchor; this.size = size; }

	internal void Load()
	{
		loaded = true;
		if (ShowOnLoad) visible = true;
		if (visible) Debug.Log("[AdMob] " + size + " banner shown at " + anchor);
		if (OnLoadedAction != null) OnLoadedAction(this);
	}

	public void Show()
	{
		if (loaded && !visible) Debug.Log("[AdMob] " + size + " banner shown at " + anchor);
		visible = true;
	}

	public void Hide()
	{
		if (loaded && visible) Debug.Log("[AdMob] banner hidden");
		visible = false;
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	private readonly List<GoogleMobileAdBanner> loading = new List<GoogleMobileAdBanner>();

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner b = new GoogleMobileAdBanner(anchor, size);
		loading.Add(b);
		return b;
	}

	private void Update()
	{
		if (loading.Count == 0) return;
		GoogleMobileAdBanner[] now = loading.ToArray();
		loading.Clear();
		foreach (GoogleMobileAdBanner b in now) b.Load();
	}
}

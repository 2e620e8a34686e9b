/*
 * Keeps a single AdMob banner in static fields and shows or hides it on request. The last request
 * is stored, so a banner that is still loading appears only if showing was asked for.
 */
using System;
using UnityEngine;

[Serializable]
public class AnunciosBanner : MonoBehaviour
{
	[NonSerialized]
	private static bool iniciado;
	[NonSerialized]
	private static bool mostrarBanner;
	[NonSerialized]
	private static GoogleMobileAdBanner banner;

	public static bool TemBanner()
	{
		return banner != null;
	}

	public static void CriarBanner()
	{
		// iniciado is set even when creation returns null, so creation is tried at most once.
		if (iniciado)
		{
			return;
		}
		if (banner == null)
		{
			// Screens at least 550 pixels tall get FULL_BANNER; shorter ones get SMART_BANNER.
			if (Screen.height >= 550)
			{
				banner = SA_Singleton<AndroidAdMobController>.Instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.FULL_BANNER);
			}
			else
			{
				banner = SA_Singleton<AndroidAdMobController>.Instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
			}
			if (banner != null)
			{
				banner.OnLoadedAction = OnLoadedAction;
				// With ShowOnLoad off, OnLoadedAction decides: the banner appears only if
				// MostrarBanner was the last of the show/hide calls.
				banner.ShowOnLoad = false;
			}
		}
		iniciado = true;
	}

	public static void EsconderBanner()
	{
		mostrarBanner = false;
		if (banner != null)
		{
			banner.Hide();
		}
	}

	public static void MostrarBanner()
	{
		mostrarBanner = true;
		if (banner != null)
		{
			banner.Show();
		}
	}

	private static void OnLoadedAction(GoogleMobileAdBanner b)
	{
		if (mostrarBanner == true)
		{
			banner.Show();
		}
	}

	public void Main()
	{
	}
}

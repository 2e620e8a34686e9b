/*
 * Manages one interstitial ad through static state, driven by the single component instance that
 * Awake registers. SolicitarBanner creates and loads the ad. The load callbacks set or clear
 * temBanner, which MostrarBanner checks together with IsLoaded before showing. Closing the ad
 * clears the flag after half a second, which lets a new request go through. removeuAds turns both
 * requesting and showing into no-ops.
 */
using System;
using System.Collections;
using Boo.Lang;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Anuncios : MonoBehaviour
{
    [NonSerialized]
    private static Anuncios anunciosHelper;

    [NonSerialized]
    private static bool temBanner;

    [NonSerialized]
    private static bool removeuAds;

    /// <summary>
    /// Whole seconds of Time.time when the last ad loaded; each new request resets it to 0.
    /// </summary>
    [NonSerialized]
    private static int momentoEmQueRecebeuInterstitial;

    private const string androidInterstitialId = "ca-app-pub-0000000000000000/0000000000";

    private const string iosInterstitialId = "ca-app-pub-0000000000000000/1111111111";

    [NonSerialized]
    private static InterstitialAd interstitial;

    [NonSerialized]
    private static AdRequest request;

    public static bool TemHelper()
    {
        return !!anunciosHelper;
    }

    public static void SetRemoveuAds(bool vl)
    {
        removeuAds = vl;
    }

    public static bool RemoveuAds()
    {
        return removeuAds;
    }

    public static bool TemBannerDisponivel()
    {
        return temBanner;
    }

    public virtual void Awake()
    {
        anunciosHelper = this;
    }

    public virtual void Start()
    {
        // Kept across scene loads so the static event handlers still have a live component to run
        // coroutines on; on OUYA the object is destroyed instead.
        if (GameInfo.GetTipoAndroid() != TipoAndroid.OUYA) DontDestroyOnLoad(gameObject);
        else Destroy(gameObject);
    }

    public static void SolicitarBanner()
    {
        // Does nothing when ads were removed or an interstitial is already loaded. Otherwise it
        // destroys and replaces the current interstitial, with the iPhone unit on iPhone.
        if (removeuAds) return;
        if (TemBannerDisponivel()) return;
        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(Application.platform == RuntimePlatform.IPhonePlayer ? iosInterstitialId : androidInterstitialId);
        // Handlers are bound to the shared component, so Awake must have set anunciosHelper before
        // this runs.
        interstitial.OnAdLoaded += anunciosHelper.HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += anunciosHelper.HandleOnAdFailedToLoad;
        interstitial.OnAdClosed += (sender, args) => anunciosHelper.HandleOnAdClosed();
        interstitial.OnAdLeavingApplication += (sender, args) => anunciosHelper.HandleOnAdLeavingApplication();
        momentoEmQueRecebeuInterstitial = 0;
        request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public static bool MostrarBanner()
    {
        if (removeuAds) return false;
        if (TemBannerDisponivel() && interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            return true;
        }
        return false;
    }

    /// <summary>
    /// The message argument is ignored; the load callback passes a fixed string.
    /// </summary>
    public virtual void TemBanner(string msg)
    {
        temBanner = true;
        // The cast truncates, e.g. a Time.time of 12.7 is stored as 12.
        momentoEmQueRecebeuInterstitial = (int)Time.time;
    }

    public virtual IEnumerator FechouBanner(string msg)
    {
        // Waiting keeps temBanner true for half a second after closing, so SolicitarBanner still
        // skips a new request in that window.
        yield return new WaitForSeconds(0.5f);
        temBanner = false;
    }

    public virtual void ClicouNoBanner(string msg)
    {
        StartCoroutine(FechouBanner("ok"));
    }

    public virtual void DeuErro(string msg)
    {
        temBanner = false;
    }

    public virtual void HandleOnAdLoaded(object sender, EventArgs args)
    {
        TemBanner("ok");
    }

    public virtual void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        DeuErro("ok");
    }

    public virtual void HandleOnAdClosed()
    {
        StartCoroutine(FechouBanner("ok"));
    }

    public virtual void HandleOnAdLeavingApplication()
    {
        if (interstitial != null) interstitial.Destroy();
    }

    public virtual void Main()
    {
    }
}

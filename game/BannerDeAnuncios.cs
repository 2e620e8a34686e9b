/*
 * Runs a clickable banner: it reports a display event when enabled and a click event when clicked,
 * then opens the banner link.
 */
using UnityEngine;
using System.Collections;

public class BannerDeAnuncios : MonoBehaviour {
	public string linkDoBanner;
	public GUITexture img;
	public string stringAnalytics;

	void OnEnable(){
		// Events are sent only when an analytics label is set, but a click still opens the link
		// without one.
		if (stringAnalytics != null && stringAnalytics != string.Empty) {
			StartCoroutine (WaitForRequest(AnalyticsProtocolHelper.EnviarEvento ("Exibiu", stringAnalytics)));
		}
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && img.HitTest (Input.mousePosition)) {
			CliqueNoBanner();
		}
	}

	void CliqueNoBanner(){
		if (stringAnalytics != null && stringAnalytics != string.Empty) {
			StartCoroutine(WaitForRequest(AnalyticsProtocolHelper.EnviarEvento ("Clicou", stringAnalytics)));
		}
		Application.OpenURL(linkDoBanner);
	}

	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the request keeps the coroutine alive until it completes; the response is never
		// read.
		yield return www;
	}
}

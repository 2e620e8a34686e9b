/*
 * Checks every frame for a left click over the banner texture and opens the configured link when
 * one lands.
 */
using UnityEngine;
[System.Serializable]
public class BannerReserva
  : MonoBehaviour
{
	public string linkDoBanner;
	public GUITexture img;
	public string stringAnalytics;
	
	public virtual void OnEnable ()
	{
	}
	
	public virtual void Update ()
	{
		if (Input.GetMouseButtonDown(0) && img.HitTest(Input.mousePosition))
		{
			ClicouNoBanner();
		}
	}
	
	public virtual void ClicouNoBanner ()
	{
		Application.OpenURL(linkDoBanner);
	}
	
	public virtual void Main ()
	{
	}
}

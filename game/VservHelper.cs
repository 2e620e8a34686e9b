/*
 * Gates banner requests on a flag set by Setup and reports ad outcomes to other scripts on the
 * same GameObject through SendMessage; Awake removes this component.
 */
using System;
using UnityEngine;

public class VservHelper : MonoBehaviour
{
	private bool setupOk;

	public void SolicitarBanner()
	{
		// Before Setup runs, the request is dropped and no TemBanner message is sent.
		if (this.setupOk)
		{
			gameObject.SendMessage("TemBanner", "ok");
		}
	}

	public void MostrarBanner()
	{
		if (this.setupOk)
		{
		}
	}

	public void Setup()
	{
		this.setupOk = true;
	}

	private void Awake()
	{
		// Unity carries out the removal after the current frame update.
		Destroy(this);
	}

	private void Start()
	{
	}

	private void HandleNoFill(object sender, EventArgs e)
	{
		gameObject.SendMessage("DeuErro", "ok");
	}

	private void HandleAdError(object sender, EventArgs e)
	{
		gameObject.SendMessage("DeuErro", "ok");
	}

	private void HandleAdClosed(object sender, EventArgs e)
	{
		gameObject.SendMessage("FechouBanner", "ok");
	}
}

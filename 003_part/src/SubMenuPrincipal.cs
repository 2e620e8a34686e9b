using System;
using UnityEngine;

[Serializable]
public class SubMenuPrincipal : MonoBehaviour
{
	protected MenuPrincipal menuPrincipal;

	protected PlayerInfo playerInfo;

	protected PlayerStatus playerStatus;

	public virtual void Awake()
	{
		// Looks on this GameObject first; only if none is attached does it fall back to a
		// scene-wide search, which returns an arbitrary MenuPrincipal when several exist.
		this.menuPrincipal = ((UnityEngine.Component)(object)this).GetComponent(typeof(MenuPrincipal)) as MenuPrincipal;
		if (!this.menuPrincipal)
		{
			this.menuPrincipal = (UnityEngine.Object.FindObjectOfType(typeof(MenuPrincipal)) as MenuPrincipal);
		}
		this.playerInfo = PlayerInfo.GetPlayerInfo();
		this.playerStatus = this.playerInfo.GetPlayerStatus();
	}

	public virtual void OnEnable()
	{
		// Refills only missing references, covering the case where OnEnable runs before Awake has
		// filled them.
		if (this.playerInfo == null)
		{
			this.playerInfo = PlayerInfo.GetPlayerInfo();
		}
		if (this.playerStatus == null)
		{
			this.playerStatus = this.playerInfo.GetPlayerStatus();
		}
	}

	public virtual void Fechar()
	{
		// Disabled before notifying the main menu, so FecharSubMenu sees this submenu already
		// inactive.
		base.enabled = false;
		this.menuPrincipal.FecharSubMenu();
	}

	public virtual void Main()
	{
	}
}

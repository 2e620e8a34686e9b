using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class GUILojaInGame : GUILoja
{
	
	public override void SetMenuInGame ( MenuInGame m  )
	{
		this.menuInGame = m;
	}

	public override void OnEnable ()
	{
		this.tagAnalytics = "Loja In Game";
		base.OnEnable();
		this.PausarJogo();
	}

	public override void Start ()
	{
		base.Start();
		this.PausarJogo();
	}

	public override void PausarJogo ()
	{
		if (this.menuInGame)
		{
			if ((!MenuInGame.Pausado()))
			{
				this.menuInGame.PauseToggle();
			}
			this.menuInGame.enabled = false;
		}
	}

	public override void Fechar ()
	{
		if (this.menuInGame)
		{
			this.menuInGame.enabled = true;
			this.menuInGame.PauseToggle();
			this.enabled = false;
		}
	}

}

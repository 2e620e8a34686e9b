using UnityEngine;

/// <summary>
/// The view of MenuInGame, as GUILoja is MenuLoja's: the pause button of the HUD, the paused panel
/// (give up, audio on/off), and the in-game shop. PlayerHUD adds it to the player.
/// </summary>
[System.Serializable]
public class GUIMenuInGame : MenuInGame
{
	private GUIRects guiRects;
	private GUISkin guiSkin;
	private Textos textos;

	public virtual void Start()
	{
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		guiRects = GUIRects.GetInstance();
		textos = Textos.GetInstance();
	}

	public virtual void Update()
	{
		// The HUD shows the gamepad's Y on its shop button, and Y (Fire2) buys emeralds on the
		// revive panel: there the shop opens on the emerald packs, as the panel's button does.
		if (GameInfo.UtilizandoGamepad() && Input.GetButtonDown("Fire2"))
		{
			if (((PlayerStatus)GetComponent(typeof(PlayerStatus))).Morrendo())
				MenuLoja.SetTipoItens(1);
			AbrirLoja();
		}
	}

	public virtual void OnGUI()
	{
		GUI.matrix = guiRects.matrix;

		if (guiSkin)
			GUI.skin = guiSkin;

		if (Pausado())
		{
			GUI.BeginGroup(guiRects.grMenuPause);
				GUI.Label(guiRects.bgMenuPause, string.Empty, "boxBgTransparente");
				GUI.Label(new Rect(440, 250, 400, 50), textos.GetTexto(TextosEnum.JOGO_EM_PAUSA), "textoNormalCentro");
				if (GUI.Button(new Rect(490, 330, 300, 94), textos.GetTexto(TextosEnum.DESISTIR), "botao"))
					Desistir();
				if (GUI.Button(new Rect(490, 450, 300, 94), textos.GetTexto(TextosEnum.FR006), "botao"))
				{
					Opcoes.GetOpcoes().SetAudio(!Opcoes.GetOpcoes().GetAudio());
					PlayerInfo.GetPlayerInfo().Salvar(true, false);
				}
			GUI.EndGroup();
		}

		if (GUI.Button(guiRects.btPausePlay, textos.GetTexto(Pausado() ? TextosEnum.RETOMAR : TextosEnum.PAUSAR), "botao"))
			PauseToggle();
	}

	/// <summary>
	/// Gives up the run: game time comes back, Qualario stops as at a death (PlayerStatus.Colidiu)
	/// and the run ends as a death that is not revived.
	/// </summary>
	public virtual void Desistir()
	{
		PauseToggle();
		PlayerStatus playerStatus = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		PlayerController playerController = playerStatus.GetPlayerController();
		playerController.SetControlavel(false);
		playerController.Morrer();
		playerController.enabled = false;
		GameManager.trilhaSonora.Stop();
		playerStatus.Morreu();
	}

	/// <summary>
	/// Opens the shop on the player; GUILojaInGame pauses the game through this menu and closing it
	/// resumes.
	/// </summary>
	public virtual void AbrirLoja()
	{
		GUILojaInGame loja = (GUILojaInGame)GetComponent(typeof(GUILojaInGame));
		if (!loja)
			loja = (GUILojaInGame)gameObject.AddComponent(typeof(GUILojaInGame));
		loja.SetMenuInGame(this);
		loja.enabled = true;
	}
}

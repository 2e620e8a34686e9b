using UnityEngine;

/// <summary>
/// The view of MenuInGame, as GUILoja is MenuLoja's: the pause button of the HUD, and the in-game
/// shop. PlayerHUD adds it to the player.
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

		if (GUI.Button(guiRects.btPausePlay, textos.GetTexto(Pausado() ? TextosEnum.RETOMAR : TextosEnum.PAUSAR), "botao"))
			PauseToggle();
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

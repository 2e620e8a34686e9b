using System;

[Serializable]
public class GUILojaInGame : GUILoja
{
	protected MenuInGame menuInGame;

	//////////////////////////////////////////////////////////////////////// Configurando script

	public override void SetMenuInGame(MenuInGame m) { menuInGame = m; }

	public override void OnEnable()
	{
		tagAnalytics = "Loja In Game";
		base.OnEnable();
		PausarJogo(); // pausar jogo enquanto espera
	}

	public override void Start()
	{
		base.Start();
		PausarJogo();
	}

	// --------------------------------------------------------------------------------

	// Pausar jogo se in-game
	public override void PausarJogo()
	{
		if(menuInGame)
		{
			if(!MenuInGame.Pausado()) { menuInGame.PauseToggle(); }
			menuInGame.enabled = false;
		}
	}

	// Sair da loja e voltar ao jogo
	public override void Fechar()
	{
		if(menuInGame)
		{
			menuInGame.enabled = true;
			menuInGame.PauseToggle();
			enabled = false;
		}
	}
}

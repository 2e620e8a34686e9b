// The menus (issue 5): the main menu of scene "Jogo", the achievements screen, the end-of-run screen
// and the ad scene, as the host builds them, driven through the controls they draw.
using System.Globalization;
using System.IO;
using System.Linq;

public class MenuTests : PartidaNova
{
	// Through the menu's play button (Qualario himself) to the end-of-run screen: the track's first
	// obstacle ends the run once the revive countdown runs out.
	static void JogarAteOFim()
	{
		Abrir(quadros: 2);
		Jogar();
		Assert.True(AteATelaFinal() != null, "no end screen");
		Assert.True(RodarAte(() => Botao(T(TextosEnum.AVANCAR)) != null || Botao(T(TextosEnum.JOGAR_DE_NOVO)) != null, 5), "end screen draws no buttons");
	}

	// A second on from a start, the menu is gone and the player has run on from x.
	static void CorreSemMenu(float x, string falha)
	{
		EngineHost.Run(1);
		Assert.False(MenuPrincipal.GetInstance().enabled);
		Assert.Null(Botao(T(TextosEnum.CONQUISTAS)));
		Assert.True(Jogador().transform.position.x > x + 5, falha);
		Assert.Empty(EngineHost.Errors);
	}

	// Past the achievements and camel pages to the last one.
	static void UltimaPagina()
	{
		for (int i = 0; i < 3 && Botao(T(TextosEnum.AVANCAR)) != null; i++)
		{
			Clicar(Botao(T(TextosEnum.AVANCAR)));
			RodarAte(() => Botao(T(TextosEnum.AVANCAR)) != null || Botao(T(TextosEnum.JOGAR_DE_NOVO)) != null, 5);
		}
		Assert.NotNull(Botao(T(TextosEnum.JOGAR_DE_NOVO)));
	}

	[Fact]
	public void OBotaoJogarComecaACorrida()
	{
		Abrir(quadros: 2);
		Assert.True(MenuPrincipal.GetInstance().enabled);
		Assert.NotNull(Botao(T(TextosEnum.CONQUISTAS)));
		float x = Jogador().transform.position.x;

		Jogar();
		CorreSemMenu(x, "the player did not run");
	}

	// A first start on Android asks the language plugin (its stand-in answers the machine's UI language).
	[Fact]
	public void OPrimeiroInicioNoAndroidFalaOIdiomaDoAparelho()
	{
		EngineHost.Platform = RuntimePlatform.Android;
		CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
		Abrir(quadros: 2);
		Assert.True(Mostra("Toque no Qualario para jogar"));
		Jogar();
		Assert.NotNull(AteATelaFinal());
		Assert.Equal("PORTUGUESE", Save().GetProperty("op").GetProperty("i").GetString());
	}

	[Fact]
	public void ATelaDeConquistasListaAsConquistasComSeuEstado()
	{
		// CQ01 done, the others not.
		PlayerInfo.GetPlayerInfo().conquistas = "CQ01";
		Abrir(quadros: 2);
		Clicar(Botao(T(TextosEnum.CONQUISTAS)));
		EngineHost.Frame();

		GUIConquistas tela = (GUIConquistas)MenuPrincipal.GetInstance().GetComponent(typeof(GUIConquistas));
		Assert.True(tela.enabled);
		Assert.True(MenuPrincipal.GetInstance().TemSubMenuAberto());
		Assert.Null(BotaoEm(GUIRects.GetInstance().btJogar));

		TextosConquistas textos = (TextosConquistas)tela.GetComponent(typeof(TextosConquistas));
		var estados = EngineHost.Controls.Where(c => c.Style == "conquistaConcluida" || c.Style == "conquistaBloqueada").Select(c => c.Style).ToList();
		Assert.Equal(new[] { "conquistaBloqueada", "conquistaConcluida", "conquistaBloqueada", "conquistaBloqueada", "conquistaBloqueada" }, estados);
		Assert.True(Mostra(textos.GetNome("CQ00")));
		Assert.True(Mostra(textos.GetDescricaoReplace("CQ01", 250)));
		Assert.False(Mostra(textos.GetNome("CQ05")));

		// The next page holds the next five.
		Clicar(EngineHost.Controls.First(c => c.Kind == "Button" && c.Rect.x == 960));
		EngineHost.Frame();
		Assert.True(Mostra(textos.GetNome("CQ05")));
		Assert.False(Mostra(textos.GetNome("CQ00")));

		// Back to the main menu.
		Voltar();
		Assert.False(tela.enabled);
		Assert.NotNull(BotaoEm(GUIRects.GetInstance().btJogar));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ATelaFinalMostraOsNumerosDaCorridaEVoltaAoMenu()
	{
		JogarAteOFim();

		Placar[] placar = Placar.GetPlacarFinal();
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		Assert.True(info.distancia > 0);
		Assert.Equal(info.pontos, placar[0].GetValor());
		Assert.True(Mostra(T(TextosEnum.FIM_DE_JOGO)));
		Assert.True(Mostra(info.pontos.ToString()));
		Assert.True(Mostra(info.distancia + " m"));
		// A first run sets every record it scores.
		Assert.True(Mostra(T(TextosEnum.NOVO_RECORDE)));
		Assert.NotNull(Botao(T(TextosEnum.TWEETAR)));

		UltimaPagina();
		Clicar(Botao(T(TextosEnum.IR_AO_MENU)));
		Assert.Equal("Anuncios", EngineHost.Scene);
		Assert.True(RodarAte(() => EngineHost.Scene == "Jogo", 5));
		EngineHost.Run(0.5f);

		Assert.True(MenuPrincipal.GetInstance().enabled);
		Assert.NotNull(Botao(T(TextosEnum.CONQUISTAS)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void APaginaDoCameloBlindadoMostraONivelSubindo()
	{
		// 3000 m on the armoured camel: level 1 (0 xp) to level 2 (2400 xp).
		PlayerInfo.GetPlayerInfo();
		CameloBlindado.GetCameloBlindado().SetDistanciaCorrida(3000);
		JogarAteOFim();
		Assert.Equal(2, CameloBlindado.GetCameloBlindado().GetNivel());

		for (int i = 0; i < 2 && !Mostra(T(TextosEnum.CAMELO_BLINDADO)); i++)
		{
			Clicar(Botao(T(TextosEnum.AVANCAR)));
			EngineHost.Frame();
		}
		Assert.True(Mostra(T(TextosEnum.CAMELO_BLINDADO)));
		Assert.True(Mostra(T(TextosEnum.NIVEL) + " 1"));
		// While the experience rises the screen waits.
		EngineHost.Run(1);
		Assert.Null(Botao(T(TextosEnum.JOGAR_DE_NOVO)));

		Assert.True(RodarAte(() => Botao(T(TextosEnum.JOGAR_DE_NOVO)) != null, 5));
		Assert.True(Mostra(T(TextosEnum.NIVEL) + " 2"));
		Assert.NotNull(Botao(T(TextosEnum.IR_AO_MENU)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void JogarDeNovoPassaPeloAnuncioEComecaSemMenu()
	{
		// From the first scene, which leaves the ad helper in place.
		EngineHost.LoadScene("Splash");
		Assert.True(RodarAte(() => EngineHost.Scene == "Jogo", 10));
		JogarAteOFim();
		UltimaPagina();

		StringWriter log = Escutar();
		Clicar(Botao(T(TextosEnum.JOGAR_DE_NOVO)));
		Assert.Equal("Anuncios", EngineHost.Scene);
		Assert.True(RodarAte(() => EngineHost.Scene == "Jogo", 5));
		Assert.Contains("interstitial", log.ToString());

		CorreSemMenu(Jogador().transform.position.x, "the new run did not start");
	}
}

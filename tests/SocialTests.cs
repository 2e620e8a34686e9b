// Social sign-in, sync and cloud save (issue 8): the main menu's Google button and GoogleGames on the
// Google Play stand-in, the cloud-save merge of PlayerInfo, GameCenterHelper on the Social API stand-in,
// and the language a save holds.

public class SocialTests : PartidaNova
{
	// A save as PlayerInfo.Salvar writes it ("ap" is the armour worn, "au" the weapon).
	static string Save(int mp = 100, int md = 300, int pt = 1000, int m = 100, int e = 5, string ta = "", string ca = "",
		string idioma = "ENGLISH", bool social = false, string tp = "", string cp = "c000", string va = "c000r000oc000",
		string ad = "AC000", string au = "AC000", int nivel = 1, string vop = "oc000")
	{
		return "{\"pi\": {\"lt\": 0, \"et\": 0, \"mt\": 0, \"pt\": " + pt + ", \"dt\": 0, \"mm\": 0, \"ml\": 0, \"me\": 0, "
			+ "\"md\": " + md + ", \"mp\": " + mp + ", \"m\": " + m + ", \"e\": " + e + ", \"ta\": \"" + ta + "\", \"ca\": \"" + ca + "\", "
			+ "\"v\": \"1.4.3\", \"nv\": 43, \"dr\": \"\"}, \"tp\": {\"c\": \"" + tp + "\"}, "
			+ "\"op\": {\"v\": true, \"a\": true, \"i\": \"" + idioma + "\", \"d\": true, \"m\": false, \"g\": " + (social ? "true" : "false") + "}, "
			+ "\"cb\": {\"aa\": \"ARC000\", \"ad\": \"" + ad + "\", \"ea\": \"EC000\", \"ap\": \"ARC000\", \"au\": \"" + au + "\", \"ep\": \"EC000\", \"n\": \"" + nivel + "\", \"e\": \"0\"}, "
			+ "\"pp\": {\"av\": false, \"cp\": \"" + cp + "\", \"rp\": \"r000\", \"va\": \"" + va + "\", \"ra\": false, \"ig\": false, \"vop\": \"" + vop + "\"}}";
	}

	// The main menu's Google button.
	static void Entrar()
	{
		Clicar(T(TextosEnum.ENTRAR_GOOGLE));
		EngineHost.Frame();
	}

	static string Placar(PlacaresSociais p) { return SocialHelper.GetCodigoPlacar(p); }

	static long NaNuvem(PlacaresSociais p)
	{
		return SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(Placar(p)).GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).score;
	}

	static bool DesbloqueadaNaNuvem(string gpsId)
	{
		GPAchievement a = SA_Singleton<GooglePlayManager>.Instance.GetAchievement(gpsId);
		return a != null && a.state == GPAchievementState.STATE_UNLOCKED;
	}

	[Fact]
	public void EntrarPeloMenuGuardaOMaiorValorDeCadaPlacar()
	{
		GooglePlayManager.PreloadScore(Placar(PlacaresSociais.MELHOR_PONTUACAO), 5000);
		GooglePlayManager.PreloadScore(Placar(PlacaresSociais.MELHOR_DISTANCIA), 10);
		Abrir(Save(mp: 100, md: 300, pt: 1000), 2);
		PlayerInfo info = PlayerInfo.GetPlayerInfo();

		Entrar();

		Assert.True(GoogleGames.Logado());
		Assert.Equal(5000, info.GetMaxPontos());                       // the larger remote value is copied here
		Assert.Equal(300, info.GetMaxDistancia());                     // the larger local values are submitted
		Assert.Equal(300, NaNuvem(PlacaresSociais.MELHOR_DISTANCIA));
		Assert.Equal(1000, NaNuvem(PlacaresSociais.PONTUACAO_TOTAL));
		Assert.True(Mostra(T(TextosEnum.SAIR_GOOGLE)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EntrarSincronizaAsConquistasNosDoisSentidos()
	{
		GooglePlayManager.PreloadAchievement("CgkIqejx45oREAIQAg", true);    // CQ01, done on another device
		GooglePlayManager.PreloadAchievement("CgkIqejx45oREAIQAw", false);   // CQ02, not done anywhere
		Abrir(Save(ca: "CQ00"), 2);

		Entrar();

		Assert.True(SistemaConquistas.VerificaSeConquistada("CQ01"));
		Assert.True(DesbloqueadaNaNuvem("CgkIqejx45oREAIQAQ"));             // CQ00, done here only
		Assert.False(SistemaConquistas.VerificaSeConquistada("CQ02"));
		Assert.False(DesbloqueadaNaNuvem("CgkIqejx45oREAIQAw"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void OSaveDaNuvemSeJuntaAoLocalERecarregaOJogador()
	{
		GooglePlaySavedGamesManager.PreloadSnapshot("slot_1", Save(mp: 7000, md: 20, m: 50, e: 40, ta: "T01T05", ca: "CQ03",
			tp: "T05", cp: "c001", va: "c000r000oc000c001c002", ad: "AC000AC001", au: "AC001", nivel: 3), 1000);
		Abrir(Save(mp: 100, md: 300, m: 100, e: 5, ta: "T01", ca: "CQ00CQ01", va: "c000r000oc000oc001", vop: "oc001"), 2);
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		PlayerStatus status = GameObject.FindWithTag("Player").GetComponent<PlayerStatus>();

		Entrar();

		// Larger numbers win whichever side holds them.
		Assert.Equal(7000, info.GetMaxPontos());
		Assert.Equal(300, info.GetMaxDistancia());
		Assert.Equal(100, info.moedas);
		Assert.Equal(40, info.esmeraldas);
		// Code lists: the longer string.
		Assert.Equal("T01T05", info.GetTransportesAdquiridos());
		Assert.Equal("CQ00CQ01", info.conquistas);
		// What is worn or ridden comes from the cloud, and what was worn here stays owned.
		Assert.Equal("c001", info.GetVisualAtivo(TipoDeParteQualario.COBERTURA));
		Assert.Contains("c000", info.GetVisualAdquirido());
		Assert.Equal("oc000", info.GetVisualAtivo(TipoDeParteQualario.OCULOS));
		Assert.Contains("oc001", info.GetVisualAdquirido());
		Assert.Equal("T05", info.GetTransportePadrao().codigo);
		CameloBlindado camelo = CameloBlindado.GetCameloBlindado();
		Assert.Equal("AC001", camelo.GetParteCod(TipoDeParteCamelo.ARMA));
		Assert.Equal("AC000AC001", camelo.GetPartesCompradas(TipoDeParteCamelo.ARMA));
		Assert.Equal(3, camelo.GetNivel());
		// The player on the track shows the merged numbers at once.
		Assert.Equal(40, status.GetEsmeraldas());
		Assert.Equal(300, status.GetMelhores("d"));
		Assert.False(GoogleGames.Trabalhando());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void UmSaveDaNuvemQueNaoCarregaNaoTravaOsSavesSeguintes()
	{
		GooglePlaySavedGamesManager.PreloadSnapshot("slot_1", Save(mp: 7000).Replace("\"n\": \"1\"", "\"n\": \"x\""), 1000);
		Abrir(Save(mp: 100), 2);

		// The button saves right after the sign-in, which has already met the bad save: that save
		// must not wait forever.
		Assert.True(System.Threading.Tasks.Task.Run(Entrar).Wait(5000));
		Assert.Contains(EngineHost.Errors, e => e is System.FormatException);
		Assert.Contains("\"mp\":7000", PlayerPrefs.GetString("pij"));
	}

	[Theory]
	[InlineData(2000, 1000, 500)]   // the saved snapshot is the newer one
	[InlineData(1000, 2000, 9000)]  // the conflicting one is newer
	public void NumConflitoFicaOSaveMaisNovo(long quandoSalvo, long quandoConflito, int recorde)
	{
		GooglePlaySavedGamesManager.PreloadSnapshot("slot_1", Save(mp: 500), quandoSalvo);
		GooglePlaySavedGamesManager.PreloadConflict("slot_1", Save(mp: 9000), quandoConflito);
		Abrir(Save(mp: 100), 2);

		Entrar();

		Assert.Equal(recorde, PlayerInfo.GetPlayerInfo().GetMaxPontos());
		Assert.False(GoogleGames.Trabalhando());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void UmaEntradaRecusadaNaoTrazNadaEDeixaOBotao()
	{
		GooglePlayManager.PreloadScore(Placar(PlacaresSociais.MELHOR_PONTUACAO), 5000);
		GooglePlayConnection.RefuseConnection(true);
		Abrir(Save(mp: 100), 2);

		Entrar();

		Assert.False(GoogleGames.Logado());
		Assert.True(GoogleGames.Falhou());
		Assert.Equal(100, PlayerInfo.GetPlayerInfo().GetMaxPontos());
		Assert.True(Mostra(T(TextosEnum.ENTRAR_GOOGLE)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void SairEEntrarDeNovoSincronizaOutraVez()
	{
		Abrir(Save(mp: 100), 2);
		Entrar();
		Clicar(T(TextosEnum.SAIR_GOOGLE));
		EngineHost.Frame();
		Assert.False(GoogleGames.Logado());
		Assert.False(Opcoes.GetOpcoes().GetSocial());
		GooglePlayManager.PreloadScore(Placar(PlacaresSociais.MELHOR_PONTUACAO), 8000);

		Entrar();

		Assert.Equal(8000, PlayerInfo.GetPlayerInfo().GetMaxPontos());
		Assert.False(GoogleGames.Trabalhando());
		Assert.True(Mostra(T(TextosEnum.SAIR_GOOGLE)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void UmaCorridaDeQuemJaEntrouEnviaRecordesConquistasESave()
	{
		GooglePlayManager.PreloadScore(Placar(PlacaresSociais.MELHOR_PONTUACAO), 50);
		Abrir(Save(mp: 0, md: 0, pt: 0, social: true), 2);
		Assert.True(GoogleGames.Logado());                    // the player signed in before: the launch connects
		PlayerInfo info = PlayerInfo.GetPlayerInfo();

		Assert.True(Mostra(T(TextosEnum.SAIR_GOOGLE)));
		// Qualario himself, the button in the middle of the menu, starts the run.
		Jogar();
		AteATelaFinal();
		EngineHost.Run(3);

		Assert.True(info.GetMaxPontos() > 50);
		Assert.Equal(info.GetMaxPontos(), NaNuvem(PlacaresSociais.MELHOR_PONTUACAO));
		Assert.True(SistemaConquistas.VerificaSeConquistada("CQ06"));   // one latifa in a run
		Assert.True(DesbloqueadaNaNuvem("CgkIqejx45oREAIQCA"));
		// The snapshot written at the end of the run brings the record back.
		int recorde = info.GetMaxPontos();
		info.SetMaxPontos(0);
		GoogleGames.LoadGame();
		Assert.Equal(recorde, info.GetMaxPontos());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void GameCenterGuardaOMaiorValorETrazAsConquistas()
	{
		Social.PreloadScore(Placar(PlacaresSociais.MELHOR_PONTUACAO), 5000);
		Social.PreloadScore(Placar(PlacaresSociais.MELHOR_DISTANCIA), 10);
		Social.PreloadAchievement("CgkIqejx45oREAIQAg", true);
		Abrir(Save(mp: 100, md: 300), 2);

		GameCenterHelper.Setup();

		Assert.True(GameCenterHelper.Logado());
		Assert.False(GameCenterHelper.Trabalhando());
		Assert.Equal(5000, PlayerInfo.GetPlayerInfo().GetMaxPontos());
		ValorNoPlacar(Placar(PlacaresSociais.MELHOR_DISTANCIA), 300);
		Assert.True(SistemaConquistas.VerificaSeConquistada("CQ01"));
		Assert.Empty(EngineHost.Errors);
	}

	[Theory]
	[InlineData("PORTUGUESE", "Conquistas", "Conectar", "catador")]
	[InlineData("ENGLISH", "Achievements", "Sign in", "collector")]
	public void OIdiomaDoSaveEOQueOsTextosMostram(string idioma, string conquistas, string entrar, string primeiraConquista)
	{
		Abrir(Save(idioma: idioma), 2);

		Assert.True(Mostra(conquistas));
		Assert.True(Mostra(entrar));
		Clicar(conquistas);
		EngineHost.Frame();
		Assert.True(Mostra(primeiraConquista));
		Assert.Empty(EngineHost.Errors);
	}
}

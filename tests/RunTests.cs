// The run (issue 4): scene "Jogo" as the host builds it, started through the main menu, with the
// player running into the track's coins, items and obstacles.
using System;
using System.Linq;

public class RunTests : PartidaNova
{
	static Rigidbody Corpo() { return Jogador().GetComponent<Rigidbody>(); }

	// Scene "Jogo" and its play button (the main menu hands the start to GameManager).
	static void Comecar()
	{
		Abrir();
		MenuPrincipal.GetInstance().Jogar();
	}

	static string Reviver() { return T(TextosEnum.REVIVER); }

	static GameObject Obstaculo(float x)
	{
		return EngineHost.Objects.First(g => g.tag == "Obstaculo" && g.GetComponent<Obstaculo>() && Math.Abs(g.transform.position.x - x) < 0.1f);
	}

	static void SemErros() { Assert.Empty(EngineHost.Errors); }

	// Not dying: half a second on, the player still runs at speed.
	static void SegueCorrendo()
	{
		Assert.False(Status().Morrendo());
		EngineHost.Run(0.5f);
		Assert.True(Corpo().velocity.x > 10);
		SemErros();
	}

	[Fact]
	public void StartedRunMovesThePlayerFasterAndCountsDistanceAndPoints()
	{
		EngineHost.LoadScene("Jogo");
		EngineHost.Run(1);
		Assert.Equal(0, Jogador().transform.position.x, 2);   // on the menu nobody runs

		MenuPrincipal.GetInstance().Jogar();
		Assert.False(MenuPrincipal.GetInstance().enabled);
		EngineHost.Run(0.5f);
		float v1 = Corpo().velocity.x;
		EngineHost.Run(0.25f);
		float v2 = Corpo().velocity.x;
		Assert.True(v1 > 10 && v2 > v1, "speed " + v1 + " then " + v2);

		// Before the first coin (x 14) the points are ten per unit run.
		float x = Jogador().transform.position.x;
		Assert.InRange(x, 8, 13);
		Assert.Equal(x, Status().GetDistanciaPercorrida(), 1);
		Assert.Equal((int)(Status().GetDistanciaPercorrida() * 10), Status().CalcularPontos());

		// Past the coins, the emerald and the latifa: 5 x 20 + 65 more.
		Assert.True(RodarAte(() => Jogador().transform.position.x > 30, 3));
		Assert.Equal((int)(Status().GetDistanciaPercorrida() * 10) + 5 * 20 + 65, Status().CalcularPontos());
		Assert.NotNull(Jogador().GetComponent<PlayerHUD>());
		SemErros();
	}

	[Fact]
	public void CoinsEmeraldAndLatifaAreCountedOnceEach()
	{
		Comecar();
		Assert.True(RodarAte(() => Jogador().transform.position.x > 30, 4));
		PlayerStatus status = Status();
		Assert.Equal(5, status.GetMoedas());
		Assert.Equal(1, status.GetEsmeraldas());
		Assert.Equal(1, status.GetLatifas());
		Assert.Equal(1, Latifa.GetLatifasSeguidas());

		// A coin with a pick-up sound stays until the sound ends: entered twice meanwhile, it is taken once.
		ItemColetavel moeda = EngineHost.Objects.Where(g => g.tag == "Moeda" && g.activeInHierarchy)
			.Select(g => g.GetComponent<ItemColetavel>()).First();
		AudioSource som = moeda.gameObject.AddComponent<AudioSource>();
		som.clip = new AudioClip { length = 0.3f };
		moeda.transform.position = Jogador().transform.position + new Vector3(3, 0, 0);
		Collider capsula = Jogador().GetComponent<CapsuleCollider>();
		moeda.StartCoroutine(moeda.OnTriggerEnter(capsula));
		EngineHost.Frame();
		Assert.True(moeda.gameObject.activeSelf);
		moeda.StartCoroutine(moeda.OnTriggerEnter(capsula));
		EngineHost.Run(0.5f);
		Assert.Equal(6, status.GetMoedas());
		Assert.False(moeda.gameObject.activeSelf);
		SemErros();
	}

	[Fact]
	public void LatifaLeftBehindBreaksTheRowButKeepsTheBest()
	{
		Comecar();
		Assert.True(RodarAte(() => Jogador().transform.position.x > 30, 4));
		Assert.Equal(1, Latifa.GetLatifasSeguidas());
		// A latifa placed where the player has passed goes to the Destruidor untaken.
		GameObject latifa = EngineHost.Objects.First(g => g.tag == "Latifa");
		latifa.transform.position = Jogador().transform.position + new Vector3(-24, 1, 0);
		latifa.SetActive(true);
		Assert.True(RodarAte(() => !latifa.activeSelf, 1));
		Assert.Equal(1, Status().GetLatifas());
		// A new one taken starts a row of one again: the best stays 1, not 2.
		latifa.SetActive(true);
		latifa.transform.position = Jogador().transform.position + new Vector3(4, 0, 0);
		Assert.True(RodarAte(() => !latifa.activeSelf, 1));
		Assert.Equal(2, Status().GetLatifas());
		Assert.Equal(1, Latifa.GetLatifasSeguidas());
		SemErros();
	}

	[Fact]
	public void ItemBoxGivesTheCamelAndAHitCostsTheRideNotTheLife()
	{
		Comecar();
		Obstaculo(55).SetActive(false);
		Assert.True(RodarAte(() => Status().GetPlayerController() is CameloController, 6));
		Assert.True(Jogador().transform.position.x > 60);

		// The obstacle at 110 takes the camel; the player goes on on foot.
		Assert.True(RodarAte(() => Status().GetPlayerController() is QualarioController, 6));
		Assert.InRange(Jogador().transform.position.x, 105, 115);
		SegueCorrendo();
	}

	[Fact]
	public void ARideWithResistanceLosesOnePointPerHitAndRidesOn()
	{
		PlayerInfo.GetPlayerInfo().SetTransportePadrao(Transporte.GetTransportePorCodigo("T08"));
		Comecar();
		Assert.True(RodarAte(() => Status().GetPlayerController() is CameloZumbiController, 2));
		Assert.Equal(4, Status().GetPlayerController().GetResistencia());
		Assert.True(RodarAte(() => Jogador().transform.position.x > 58, 5));
		Assert.IsType<CameloZumbiController>(Status().GetPlayerController());
		Assert.Equal(3, Status().GetPlayerController().GetResistencia());
		SegueCorrendo();
	}

	[Fact]
	public void TheArmouredCamelsGunDestroysTheObstacleAhead()
	{
		PlayerInfo.GetPlayerInfo();
		CameloBlindado.SetCameloBlindado(new CameloBlindado("ARC000", "AC000AC001", "EC000", "ARC000", "AC001", "EC000", 1, 0));
		PlayerInfo.GetPlayerInfo().SetTransportePadrao(Transporte.GetTransportePorCodigo("T05"));
		Comecar();
		GameObject obstaculo = Obstaculo(55);
		Assert.True(RodarAte(() => !obstaculo.activeSelf, 5));
		Assert.True(Jogador().transform.position.x < 55);
		CameloBlindadoController camelo = Assert.IsType<CameloBlindadoController>(Status().GetPlayerController());
		Assert.True(camelo.GetArma().GetNumTiros() < camelo.GetArma().GetMaxTiros());
		Assert.True(RodarAte(() => Jogador().transform.position.x > 60, 2));
		Assert.Equal(camelo.GetMaxResistencia(), camelo.GetResistencia());
		SemErros();
	}

	[Fact]
	public void HitOnFootKillsAndTheEmeraldReviveTakesOneThenTwoGems()
	{
		PlayerInfo.GetPlayerInfo().AddEsmeraldas(3);
		Comecar();
		EngineHost.Objects.First(g => g.name == "TRANSPORTE").SetActive(false);
		Assert.True(RodarAte(() => Status().Morrendo(), 6));
		Assert.True(Jogador().transform.position.x < 56);
		// The revive panel waits for the body to stop.
		Assert.True(RodarAte(() => Botao(Reviver()) != null, 2));
		Assert.True(Corpo().velocity.magnitude < 1);
		int gemas = Status().GetEsmeraldas();
		Assert.Equal(4, gemas);   // 3 saved + the one on the track

		Assert.True(EngineHost.Click(Reviver()));
		EngineHost.Frame();
		Assert.Equal(gemas - 1, Status().GetEsmeraldas());
		Assert.Equal(2, Status().GetCustoParaSalvar());
		Assert.False(Status().Morrendo());

		// The run goes on after the revive effect.
		Assert.True(RodarAte(() => !Status().Revivendo(), 5));
		float x = Jogador().transform.position.x;
		EngineHost.Run(0.5f);
		Assert.True(Jogador().transform.position.x > x + 4);

		// The obstacle at 110 kills on foot again; a scene with no beam effect revives all the same.
		Assert.True(RodarAte(() => Status().Morrendo(), 12));
		Assert.True(RodarAte(() => Botao(Reviver()) != null, 2));
		Status().raioDeReviver = null;
		Assert.True(EngineHost.Click(Reviver()));
		EngineHost.Frame();
		Assert.Equal(gemas - 3, Status().GetEsmeraldas());
		Assert.Equal(4, Status().GetCustoParaSalvar());
		Assert.True(RodarAte(() => !Status().Revivendo(), 5));
		Assert.False(Status().EstaMorto());
		SemErros();
	}

	[Fact]
	public void RefusingTheReviveEndsTheRunWithRecordsSavedAndTheEndScreenUp()
	{
		Comecar();
		Assert.True(RodarAte(() => Status().Morrendo(), 6));
		Assert.True(RodarAte(() => Botao(Reviver()) != null, 2));
		// Not paying: the countdown runs out.
		Assert.True(RodarAte(() => Status().EstaMorto(), 4));
		EngineHost.Frame();

		Assert.NotNull(GameManager.GetGameManager().GetComponent<GUITelaDePontos>());
		Assert.Null(Botao(Reviver()));
		int distancia = Status().GetDistanciaPercorridaEmInt();
		int pontos = Status().CalcularPontos();
		Assert.True(distancia > 50);

		// Saved to the prefs file: read it back as the next start would.
		RelerPrefs();
		PlayerInfo salvo = new PlayerInfo();
		salvo.Carregar(PlayerPrefs.GetString("pij"));
		Assert.Equal(distancia, salvo.GetMaxDistancia());
		Assert.Equal(pontos, salvo.GetMaxPontos());
		Assert.Equal(Status().GetMoedas(), salvo.GetMaxMoedas());   // none saved before: all taken in this run
		Assert.Equal(1, salvo.GetMaxLatifas());
		Assert.Equal(pontos, salvo.GetPontosTotais());

		// The run has stopped.
		float x = Jogador().transform.position.x;
		EngineHost.Run(1);
		Assert.Equal(x, Jogador().transform.position.x, 2);
		SemErros();
	}

	[Fact]
	public void AHatOrGlassesThisBuildHasNoPrefabForLeaveTheLookWithoutErrors()
	{
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		info.SetVisualAtivo("c999", TipoDeParteQualario.COBERTURA);
		Abrir();
		SemErros();

		info.SetVisualAtivo("c000", TipoDeParteQualario.COBERTURA);
		info.SetVisualAtivo("oc999", TipoDeParteQualario.OCULOS);
		Abrir();
		SemErros();
	}

	[Fact]
	public void ASaveLoadsBackTheSame()
	{
		PlayerInfo a = PlayerInfo.GetPlayerInfo();
		a.AddMoedas(1234);
		a.AddEsmeraldas(17);
		a.SetMaxPontos(9876);
		a.SetMaxDistancia(543);
		a.SetPontosTotais(20000);
		a.SetDistanciaTotal(3000);
		a.AddTransporteAdquirido("T01");
		a.AddTransporteAdquirido("T08");
		a.SetTransportePadrao(Transporte.GetTransportePorCodigo("T08"));
		a.SetVisualAtivo("oc001", TipoDeParteQualario.OCULOS);
		a.AddVisualAdquirido("oc001");
		a.PegouGratis();
		a.removeuAds = true;
		a.Salvar(true, false);
		string salvo = PlayerPrefs.GetString("pij");

		RelerPrefs();   // read from the file
		PlayerInfo b = new PlayerInfo();
		b.Carregar(PlayerPrefs.GetString("pij"));
		Assert.Equal(1234, b.moedas);
		Assert.Equal(17, b.esmeraldas);
		Assert.Equal(9876, b.GetMaxPontos());
		Assert.Equal(543, b.GetMaxDistancia());
		Assert.Equal(20000, b.GetPontosTotais());
		Assert.Equal(3000, b.GetDistanciaTotal());
		Assert.Equal("T01T08", b.GetTransportesAdquiridos());
		Assert.Equal("CameloZumbiController", b.GetTransportePadrao().controlador);
		Assert.Equal("oc001", b.GetVisualAtivo(TipoDeParteQualario.OCULOS));
		Assert.True(b.JaPegouGratis());
		Assert.True(b.removeuAds);
		b.Salvar(false, false);
		Assert.Equal(salvo, PlayerPrefs.GetString("pij"));
	}

	[Fact]
	public void AnOldSaveLoadsWithTheDefaults()
	{
		// Version 1.1: no "nv", no glasses, no options, no armoured camel; "ig" is not read before nv 28.
		string antigo = "{\"pi\":{\"lt\":3,\"et\":2,\"mt\":40,\"pt\":900,\"dt\":120,\"mm\":20,\"ml\":2,\"me\":1,\"md\":80,\"mp\":700,"
			+ "\"m\":40,\"e\":2,\"ta\":\"T01\",\"ca\":\"\",\"v\":\"1.1\",\"dr\":\"\"},"
			+ "\"pp\":{\"av\":true,\"cp\":\"c001\",\"rp\":\"r001\",\"va\":\"c000r000c001r001\",\"ra\":false,\"ig\":true}}";
		PlayerInfo p = new PlayerInfo();
		p.Carregar(antigo);
		Assert.Equal(40, p.moedas);
		Assert.Equal(2, p.esmeraldas);
		Assert.Equal(700, p.GetMaxPontos());
		Assert.Equal(80, p.GetMaxDistancia());
		Assert.Equal(900, p.GetPontosTotais());
		Assert.True(p.jogoAvaliado);
		Assert.Equal("c001", p.GetVisualAtivo(TipoDeParteQualario.COBERTURA));
		Assert.Equal("r001", p.GetVisualAtivo(TipoDeParteQualario.ROUPA));
		Assert.Equal("oc000", p.GetVisualAtivo(TipoDeParteQualario.OCULOS));
		Assert.Equal("c000r000c001r001oc000", p.GetVisualAdquirido());
		Assert.False(p.JaPegouGratis());
		Assert.Equal("QualarioController", p.GetTransportePadrao().controlador);
		Assert.NotNull(p.GetOpcoes());

		// Saved again, it is a current save.
		p.Salvar(false, false);
		PlayerInfo q = new PlayerInfo();
		q.Carregar(PlayerPrefs.GetString("pij"));
		Assert.Equal("oc000", q.GetVisualAtivo(TipoDeParteQualario.OCULOS));
		Assert.Equal("c000r000c001r001oc000", q.GetVisualAdquirido());
		Assert.Equal(40, q.moedas);
	}
}

// The level events (troll, hater truck, snow, sandstorm, scenery variation, Christmas gift, cleanup),
// through scene "Jogo" as the host builds it, the run started through the main menu. What the level
// itself would do (clear a stretch of track, raise the weather flags, which no script of the game
// sets) the test does.
using System.Collections.Generic;
using System.Linq;

public class EventosTests : PartidaNova
{
	static GameObject Objeto(string nome) { return EngineHost.Objects.First(g => g.name == nome); }

	static float X() { return Jogador().transform.position.x; }

	// The scene, with the track's obstacles and the ride box off and, if named, the other event too.
	static void CorrerNaPistaLivre(string semEvento = null)
	{
		Abrir();
		foreach (GameObject o in EngineHost.Objects.Where(g => g.tag == "Obstaculo").ToList()) o.SetActive(false);
		Objeto("TRANSPORTE").SetActive(false);
		if (semEvento != null) Objeto(semEvento).SetActive(false);
		MenuPrincipal.GetInstance().Jogar();
	}

	[Fact]
	public void TheTrollSwingsWhenQualarioComesByAndLaughsAtHisFall()
	{
		CorrerNaPistaLivre("CaminhaoHater");
		Troll troll = (Troll)Object.FindObjectOfType(typeof(Troll));
		Assert.Equal("Audio/Troll/somResmungo", troll.audioC.clip.name);   // the grumble at the start
		Assert.True(RodarAte(() => troll.animacao.IsPlaying("golpeando_baixo"), 12));
		Assert.InRange(X(), 135, 149);   // the swing starts before Qualario is level with him

		// The bat catches Qualario on foot as he passes: he goes down and the troll cheers.
		Assert.True(RodarAte(() => Status().Morrendo(), 1));
		Assert.InRange(X(), 149, 152);
		Assert.Equal("Audio/Troll/somAcertouAtaque", troll.audioC.clip.name);
		Assert.False(troll.bastaoDoTroll.cc.enabled);   // one hit per swing
		Assert.True(RodarAte(() => troll.animacao.IsPlaying("rindo"), 2));
		Assert.Equal("Audio/Troll/somRindo", troll.audioC.clip.name);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheHaterTruckClosesInThreatensAndItsBarrelKnocksQualarioDown()
	{
		CorrerNaPistaLivre("Troll");
		CaminhaoHater caminhao = CaminhaoHater.GetInstance();
		AudioSource somCaminhao = caminhao.GetComponent<AudioSource>();
		Assert.Equal(30, caminhao.transform.position.x - X(), 0);
		Assert.True(RodarAte(() => somCaminhao.clip != null, 6));
		Assert.Equal("Audio/CaminhaoHater/haterAmeacando", somCaminhao.clip.name);
		Assert.True(caminhao.transform.position.x - X() < 21);   // closing in while Qualario runs
		// Qualario answers him.
		AudioSource fala = Jogador().GetComponent<AudioSource>();
		Assert.True(RodarAte(() => fala.clip != null && fala.clip.name == "Audio/FalasQualario/respostasHater", 4));

		// In place 13 ahead, he throws; a barrel kicked onto the track (one in five flies over a
		// runner's head) knocks Qualario down, and the hater gloats.
		Assert.True(RodarAte(() => Status().Morrendo(), 30));
		Assert.Equal(13, caminhao.transform.position.x - X(), 0);
		Assert.Contains("Barril", Obstaculo.GetUltimoObstaculoColidido().name);
		Assert.Equal("Audio/CaminhaoHater/acertouQualario", somCaminhao.clip.name);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AfterTheHaterTruckLeftTheNextRunsTruckClosesInAgain()
	{
		CorrerNaPistaLivre("Troll");
		CaminhaoHater.GetInstance().IrEmbora();   // what the level would call
		Assert.True(RodarAte(() => !CaminhaoHater.Instanciado(), 2));

		CorrerNaPistaLivre("Troll");
		CaminhaoHater caminhao = CaminhaoHater.GetInstance();
		Assert.True(RodarAte(() => caminhao && caminhao.transform.position.x - X() < 21, 8));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void SnowTurnsToABlizzardWhileItsFlagIsUpAndANewSceneClearsIt()
	{
		Abrir();
		ParticleEmitter neve = ((Neve)Object.FindObjectOfType(typeof(Neve))).pe;
		float normal = neve.maxEmission;
		Neve.SetNevascaAtiva(true);
		Assert.True(RodarAte(() => neve.maxEmission == 500, 6));
		Assert.Equal(new Vector3(-6, -2, 0), neve.worldVelocity);
		Assert.Equal(0.5f, neve.maxSize);
		Neve.SetNevascaAtiva(false);
		Assert.True(RodarAte(() => neve.maxEmission == normal, 6));

		Neve.SetNevascaAtiva(true);
		Abrir();
		Assert.False(Neve.NevascaAtiva());
	}

	[Fact]
	public void TheSandstormBlowsWhileItsFlagIsUpAndANewSceneClearsIt()
	{
		Abrir();
		ParticleEmitter areia = ((TempestadeAreia)Object.FindObjectOfType(typeof(TempestadeAreia))).pe;
		Assert.False(areia.emit);
		TempestadeAreia.SetAtiva(true);
		Assert.True(RodarAte(() => areia.emit, 6));

		Abrir();
		Assert.False(TempestadeAreia.Ativa());
		Assert.False(((TempestadeAreia)Object.FindObjectOfType(typeof(TempestadeAreia))).pe.emit);
	}

	[Fact]
	public void EachSceneryShowsOneOfItsPartsAndVariesItsObjects()
	{
		HashSet<string> partes = new HashSet<string>(), objetos = new HashSet<string>();
		for (int i = 0; i < 30; i++)
		{
			Abrir();
			foreach (Cenario c in EngineHost.Objects.Select(g => g.GetComponent<Cenario>()).Where(c => c))
			{
				Assert.Single(c.partesVariaveis, p => p.activeSelf);
				Assert.All(c.objetosOcultaveis, o => Assert.True(o.activeSelf));
				partes.Add(c.name + c.partesVariaveis.First(p => p.activeSelf).name);
				foreach (GameObject o in c.objetosVariaveis) objetos.Add(c.name + o.name + o.activeSelf);
			}
		}
		// Over the loads, each of the two sceneries has shown both parts and each object on and off.
		Assert.Equal(4, partes.Count);
		Assert.Equal(8, objetos.Count);
	}

	[Fact]
	public void TheChristmasGiftPaysOnePrizeOnceAndSavesIt()
	{
		PlayerInfo info = PlayerInfo.GetPlayerInfo();
		CorrerNaPistaLivre();
		GameObject presente = Objeto("PresenteDeNatal");
		PresenteDeNatalHelper ajudante = presente.GetComponent<PresenteDeNatal>().helper;
		Assert.True(RodarAte(() => X() > 112, 8));
		int saldo = Status().GetMoedas();
		Assert.True(RodarAte(() => !presente.activeSelf, 1));
		Assert.InRange(X(), 114, 118);

		int moedas = info.moedas, esmeraldas = info.esmeraldas;
		Assert.True(new[] { 100, 500, 1000, 2500, 10000 }.Contains(moedas) && esmeraldas == 0
			|| new[] { 2, 5, 12, 25 }.Contains(esmeraldas) && moedas == 0, moedas + " coins, " + esmeraldas + " emeralds");
		Assert.Equal(moedas > 0 ? "+" + moedas.ToString("N0") : "+" + esmeraldas, ajudante.texto3d.text);
		Assert.True((moedas > 0 ? ajudante.quadMoedas : ajudante.quadEsmeraldas).activeSelf);
		Assert.Equal(saldo + moedas, Status().GetMoedas());   // the balance of the run shows it at once

		// In the saved progress at once; the popup goes after a second, and the gift pays nothing more.
		PlayerInfo salvo = new PlayerInfo();
		salvo.Carregar(PlayerPrefs.GetString("pij"));
		Assert.Equal(moedas, salvo.moedas);
		Assert.Equal(esmeraldas, salvo.esmeraldas);
		EngineHost.Run(1.5f);
		Assert.False(ajudante.texto3d.gameObject.activeSelf);
		Assert.Equal(moedas, info.moedas);
		Assert.Equal(esmeraldas, info.esmeraldas);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheDestruidorClearsWhatQualarioLeftBehind()
	{
		Abrir();
		Objeto("IMA").SetActive(false);   // no magnet: the coins up high stay where they are
		MenuPrincipal.GetInstance().Jogar();
		List<GameObject> altas = EngineHost.Objects.Where(g => g.tag == "Moeda" && g.transform.position.y > 3).ToList();
		GameObject obstaculo = EngineHost.Objects.First(g => g.tag == "Obstaculo" && System.Math.Abs(g.transform.position.x - 55) < 0.1f);
		GameObject caixa = Objeto("TRANSPORTE");
		Assert.True(RodarAte(() => X() > 47, 4));

		// A long jump over the obstacle, which also passes high over the ride box.
		EngineHost.Hold("Jump");
		EngineHost.Run(0.4f);
		EngineHost.Release("Jump");
		Assert.True(RodarAte(() => X() > 95, 4));
		Assert.False(Status().Morrendo());
		Assert.Equal(5, Status().GetMoedas());   // the coins up high were not taken...
		Assert.All(altas, m => Assert.False(m.activeSelf));   // ...and are off the track
		Assert.False(obstaculo.activeSelf);
		Assert.False(caixa.activeSelf);
		Assert.IsType<QualarioController>(Status().GetPlayerController());   // the box was not taken
		Assert.Null(GameObject.Find("Vilarejo"));   // the scenery passed is gone, the next one is not
		Assert.NotNull(GameObject.Find("Deserto"));
		Assert.Empty(EngineHost.Errors);
	}
}

// The shop (issue 7): MenuLoja with its views GUILoja (main menu) and GUILojaInGame (run) on
// ComprasPlugin and the billing stand-in, which pays only where a test's own call says so.
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.Purchasing;

public class ShopTests : PartidaNova
{
	static PlayerInfo Info() { return PlayerInfo.GetPlayerInfo(); }

	// The run's shop button.
	static void AbrirLoja()
	{
		EngineHost.Click(EngineHost.Controls.First(c => c.Kind == "Button" && c.Text == "" && c.Style == "botaoLoja").Index);
		EngineHost.Frame();
		EngineHost.Frame();
	}

	// A shop opened from the main menu: the frame of the click still drew the menu under it.
	static void AbrirDoMenu(string botao)
	{
		Clicar(botao);
		EngineHost.Frame();
	}

	// A run from the menu's play button.
	static void Correr()
	{
		Abrir();
		Jogar();
		EngineHost.Run(1.2f);   // the HUD comes a second into the run
	}

	// From the first scene, which keeps the ad and push helpers.
	static void PelaAbertura()
	{
		Abrir();
		EngineHost.LoadScene("Splash");
		Assert.True(RodarAte(() => EngineHost.Scene == "Jogo", 6));
		EngineHost.Frame();
	}

	[Fact]
	public void InGameShopPausesListsThePacksRefusesUnpaidAndResumesOnClose()
	{
		Correr();
		AbrirLoja();
		GUILojaInGame loja = Jogador().GetComponent<GUILojaInGame>();
		Assert.True(MenuInGame.Pausado());
		Assert.Equal(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO, loja.estadoDaLoja);
		// The ten coin packs, each with its price from the store.
		string[] precos = EngineHost.Controls.Where(c => c.Kind == "Button" && c.Text.StartsWith("US$ ")).Select(c => c.Text).ToArray();
		Assert.Equal(new[] { "p0001", "p0014", "p0002", "p0009", "p0003", "p0015", "p0004", "p0016", "p0017", "p0018" }.Select(p => "US$ " + p), precos);

		// Not paid: refused, back to waiting, nothing given or saved.
		float x = Jogador().transform.position.x;
		int moedas = Status().GetMoedas();
		string save = PlayerPrefs.GetString("pij");
		Clicar("US$ p0001");
		Assert.Equal(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO, loja.estadoDaLoja);
		Assert.Equal(moedas, Status().GetMoedas());
		Assert.Equal(0, Info().moedas);
		Assert.Equal(save, PlayerPrefs.GetString("pij"));
		EngineHost.Run(1);
		Assert.Equal(x, Jogador().transform.position.x);

		Voltar();
		Assert.False(loja.enabled);
		Assert.False(MenuInGame.Pausado());
		EngineHost.Run(0.3f);
		Assert.True(Jogador().transform.position.x > x + 2);

		// Opened again, it pauses again.
		AbrirLoja();
		Assert.True(loja.enabled);
		Assert.True(MenuInGame.Pausado());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PaidCoinPackAddsItsCoinsToThePlayerAndTheSave()
	{
		Correr();
		AbrirLoja();
		int naCorrida = Status().GetMoedas();
		UnityPurchasing.PayNextPurchase("p0002");
		Clicar("US$ p0002");
		Assert.Equal(50000, Info().moedas);
		Assert.Equal(naCorrida + 50000, Status().GetMoedas());
		Assert.Equal(50000, Save().GetProperty("pi").GetProperty("m").GetInt32());
		Assert.Equal(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO, Jogador().GetComponent<GUILojaInGame>().estadoDaLoja);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EmeraldsBoughtFromTheRevivePanelPayTheRevive()
	{
		Abrir();
		EngineHost.Objects.First(g => g.tag == "Esmeralda").SetActive(false);
		Jogar();
		Assert.True(RodarAte(() => Mostra(T(TextosEnum.ADQUIRIR_ESMERALDAS)), 8));
		Clicar(T(TextosEnum.ADQUIRIR_ESMERALDAS));
		EngineHost.Frame();
		// The shop opens on the emerald packs, paused, so the revive countdown waits.
		Assert.True(Mostra("US$ p0005"));
		Assert.False(Mostra("US$ p0001"));
		UnityPurchasing.PayNextPurchase("p0005");
		Clicar("US$ p0005");
		EngineHost.Run(3);
		Assert.Equal(30, Status().GetEsmeraldas());
		Assert.True(Status().Morrendo());

		Voltar();
		Assert.True(RodarAte(() => Mostra(T(TextosEnum.REVIVER)), 1));
		Clicar(T(TextosEnum.REVIVER));
		Assert.False(Status().Morrendo());
		Assert.Equal(29, Status().GetEsmeraldas());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PaidRemoveAdsSetsRemoveuAdsAndTheAdSceneShowsNoInterstitial()
	{
		PelaAbertura();
		AbrirDoMenu(T(TextosEnum.REMOVER_ADS));
		Assert.True(Mostra("US$ p0011"));
		UnityPurchasing.PayNextPurchase("p0011");
		Clicar("US$ p0011");
		Assert.True(Info().removeuAds);
		Assert.True(Save().GetProperty("pp").GetProperty("ra").GetBoolean());
		EngineHost.Frame();
		// The shop closed itself and the menu has nothing to remove any more.
		Assert.False(MenuLoja.LojaAberta());
		Assert.False(Mostra(T(TextosEnum.REMOVER_ADS)));
		Assert.True(Mostra(T(TextosEnum.CONQUISTAS)));

		StringWriter log = Escutar();
		EngineHost.LoadScene("Anuncios");
		Assert.True(RodarAte(() => EngineHost.Scene == "Jogo", 5));
		Assert.DoesNotContain("interstitial", log.ToString());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PushGiftsOfEmeraldsAndCoinsAreDeliveredOnceAndCleared()
	{
		PelaAbertura();
		Assert.False(Mostra(T(TextosEnum.PEGAR_BRINDE)));
		GoogleCloudMessageService.RaiseNotification("Presente", new Dictionary<string, object> { { "brinde", "1" }, { "esmeraldas", 10 } }, true);
		EngineHost.Frame();
		AbrirDoMenu(T(TextosEnum.PEGAR_BRINDE));
		Assert.True(Mostra(T(TextosEnum.GRATIS)));
		Assert.True(Mostra("10 " + T(TextosEnum.ESMERALDAS)));

		Clicar(T(TextosEnum.GRATIS));
		Assert.Equal(10, Info().esmeraldas);
		Assert.Equal(10, Save().GetProperty("pi").GetProperty("e").GetInt32());
		Assert.False(PushNotificationsHelper.TemBrinde());
		EngineHost.Run(0.5f);
		Assert.False(MenuLoja.LojaAberta());
		Assert.False(Mostra(T(TextosEnum.PEGAR_BRINDE)));
		Assert.Equal(10, Info().esmeraldas);

		int moedas = Info().moedas;
		GoogleCloudMessageService.RaiseNotification("Presente", new Dictionary<string, object> { { "brinde", "1" }, { "moedas", "500" } }, true);
		EngineHost.Frame();
		AbrirDoMenu(T(TextosEnum.PEGAR_BRINDE));
		Assert.True(Mostra("500 " + T(TextosEnum.MOEDAS)));
		Clicar(T(TextosEnum.GRATIS));
		Assert.Equal(moedas + 500, Info().moedas);
		Assert.Equal(moedas + 500, Save().GetProperty("pi").GetProperty("m").GetInt32());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void FailedStoreSetupLeavesTheShopUnavailableWithoutAnError()
	{
		Abrir();
		UnityPurchasing.FailNextInitialize();
		AbrirDoMenu(T(TextosEnum.REMOVER_ADS));
		GUILoja loja = MenuPrincipal.GetInstance().GetComponent<GUILoja>();
		Assert.Equal(MenuLoja.EstadoLoja.INDISPONIVEL, loja.estadoDaLoja);
		EngineHost.Run(16);   // past the connection timer
		Assert.Equal(MenuLoja.EstadoLoja.INDISPONIVEL, loja.estadoDaLoja);
		Assert.True(Mostra(T(TextosEnum.FR011)));
		Assert.Empty(EngineHost.Errors);

		// Closed and opened again, the store is set up anew.
		Voltar();
		Assert.False(loja.enabled);
		AbrirDoMenu(T(TextosEnum.REMOVER_ADS));
		Assert.Equal(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO, loja.estadoDaLoja);
		Assert.Empty(EngineHost.Errors);
	}
}

// Other platforms and the options: the shop played with the OUYA gamepad (GUILoja's named buttons,
// GUIGamepad's cursor, the O/U/Y/A buttons as the game reads them: O "Jump", U "Fire1", Y "Fire2",
// A "Back"), and the options of the save (Opcoes in PlayerInfo's "op"), through scene "Jogo" as the
// host builds it.
using System.IO;
using System.Linq;
using UnityEngine.Purchasing;

public class PlataformasTests : PartidaNova
{
	// A button of the gamepad or a direction of its d-pad, and the frame that handles it.
	static void Apertar(string botao)
	{
		EngineHost.Press(botao);
		EngineHost.Frame();
		EngineHost.Frame();
	}

	[Fact]
	public void OnOuyaTheGamepadBuysTheFocusedEmeraldPackFromTheRevivePanelAndRevives()
	{
		EngineHost.Platform = RuntimePlatform.Android;
		GameInfo.tipoAndroidDaVersao = TipoAndroid.OUYA;
		Abrir();
		EngineHost.Objects.First(g => g.tag == "Esmeralda").SetActive(false);
		Apertar("Jump");   // O plays
		Assert.False(MenuPrincipal.GetInstance().enabled);
		// No emeralds to revive: the panel says Y buys them.
		Assert.True(RodarAte(() => Mostra(T(TextosEnum.FR013)), 8), "no revive panel");

		// Y opens the shop on the emerald packs, paused, the first pack focused.
		Apertar("Fire2");
		GUILojaInGame loja = Jogador().GetComponent<GUILojaInGame>();
		Assert.True(loja.enabled);
		Assert.True(MenuInGame.Pausado());
		Assert.True(Mostra("US$ p0005"));
		Assert.Equal("btComprarProduto4", GUI.GetNameOfFocusedControl());

		// Right on the d-pad and back, right again: the 150 pack; O buys it.
		Apertar("RightArrow");
		Apertar("LeftArrow");
		Apertar("RightArrow");
		Assert.Equal("btComprarProduto5", GUI.GetNameOfFocusedControl());
		UnityPurchasing.PayNextPurchase("p0006");
		Apertar("Jump");
		Assert.Equal(150, Status().GetEsmeraldas());
		Assert.Equal(150, PlayerInfo.GetPlayerInfo().esmeraldas);

		// A closes the shop; the panel now offers the revive on U.
		Apertar("Back");
		Assert.False(loja.enabled);
		Assert.True(RodarAte(() => Mostra(T(TextosEnum.FR005)), 1));
		int custo = Status().GetCustoParaSalvar();
		Apertar("Fire1");
		Assert.False(Status().Morrendo());
		Assert.Equal(150 - custo, Status().GetEsmeraldas());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void OptionsChangedAndSavedComeBackAtTheNextStartAndApply()
	{
		EngineHost.Platform = RuntimePlatform.Android;
		Abrir();
		Opcoes opcoes = Opcoes.GetOpcoes();
		opcoes.SetAudio(false);
		opcoes.SetVibrar(false);
		opcoes.SetModoEconomico(true);
		opcoes.SetIdioma(Idioma.PORTUGUESE);
		PlayerInfo.GetPlayerInfo().Salvar(true, false);

		NovoInicio();
		EngineHost.Platform = RuntimePlatform.Android;
		Assert.Equal(1, AudioListener.volume);
		EngineHost.LoadScene("Splash");
		Assert.True(RodarAte(() => EngineHost.Scene == "Jogo", 6));
		EngineHost.Frame();
		Assert.False(Opcoes.GetOpcoes().GetAudio());
		Assert.Equal(0, AudioListener.volume);   // sound off: the listener silent and paused
		Assert.True(AudioListener.pause);
		Assert.Equal(30, Application.targetFrameRate);   // economy mode on a phone
		Assert.True(Mostra("Conquistas"));

		// Vibration off: the hit on the first obstacle does not vibrate.
		StringWriter log = Escutar();
		Jogar();
		Assert.True(RodarAte(() => Status().Morrendo(), 8));
		Assert.DoesNotContain("[Vibrate]", log.ToString());
		Assert.Empty(EngineHost.Errors);
	}
}

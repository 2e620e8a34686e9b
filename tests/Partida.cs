// Test helper: the program as the host starts it (its scenes and prefabs), each test a fresh launch
// with a PlayerPrefs file of its own (PartidaNova, the test classes' base), and the small steps the
// tests drive it with, which every test file sees, as it sees the engine and xunit.
global using UnityEngine;
global using Xunit;
global using static Partida;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

public abstract class PartidaNova : IDisposable
{
	protected PartidaNova() { Partida.Novo(); }

	public void Dispose() { Partida.Fim(); }
}

static class Partida
{
	static string prefs;
	static readonly TextWriter saida = Console.Out;

	// A fresh program as at launch: the engine and its SDK stand-ins, an empty PlayerPrefs file, and the
	// game's statics, which live as long as the program and are mostly read once.
	public static void Novo()
	{
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		EngineHost.Reset();
		prefs = Path.Combine(Path.GetTempPath(), "partida-" + Guid.NewGuid().ToString("N") + ".txt");
		EngineHost.PrefsPath = prefs;
		Estatico(typeof(PlayerInfo), "playerInfo", null);
		Estatico(typeof(SistemaConquistas), "conquistas", null);
		Estatico(typeof(Opcoes), "opcoes", null);
		Estatico(typeof(ComprasPlugin), "instance", null);
		Estatico(typeof(Anuncios), "temBanner", false);
		Estatico(typeof(MenuInGame), "pausado", false);
		Anuncios.SetRemoveuAds(false);
		MenuLoja.tipoItens = 0;
		GameManager.SetTentarDeNovo(false);
		RewardedAdsManager.SetUltimaPosXQueCompletouVideo(0);
		PushNotificationsHelper.ResetarBrinde();
		GameInfo.tipoAndroidDaVersao = TipoAndroid.GOOGLE_PLAY;
		GUIRects.NewInstance();   // the layout, made from the saved screen adjustment
		PlataformasSociais.SignOut();
		// GoogleGames keeps its state and its subscriptions to the SDK for the whole program.
		foreach (string campo in new[] { "setupOk", "logado", "falhouAoConectar", "signIniciadoPorUsuario", "salvando" })
			Estatico(typeof(GoogleGames), campo, false);
		Estatico(typeof(GoogleGames), "estado", EstadoSincronizacao.NAO_SINCRONIZADO);
		GooglePlayConnection.ActionConnectionResultReceived = null;
		GooglePlayManager.ActionLeaderboardsLoaded = null;
		GooglePlayManager.ActionAchievementsLoaded = null;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded = null;
		GooglePlaySavedGamesManager.ActionConflict = null;
		foreach (string campo in new[] { "setupOk", "logado" })
			Estatico(typeof(GameCenterHelper), campo, false);
		Estatico(typeof(GameCenterHelper), "estado", EstadoSincronizacao.NAO_SINCRONIZADO);
		Cenas.Registrar();
		Cenas.RegistrarPrefabs();
	}

	public static void Fim()
	{
		Console.SetOut(saida);
		EngineHost.Reset();
		if (File.Exists(prefs)) File.Delete(prefs);
	}

	static void Estatico(Type t, string campo, object valor)
	{
		t.GetField(campo, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, valor);
	}

	// PlayerPrefs read back from this launch's file, as the next start would.
	public static void RelerPrefs() { EngineHost.PrefsPath = prefs; }

	// The program's next start: a fresh launch that finds this launch's PlayerPrefs file.
	public static void NovoInicio()
	{
		string arquivo = prefs;
		Novo();
		prefs = arquivo;
		RelerPrefs();
		GUIRects.NewInstance();
	}

	// What the program writes to the console from now on (the ad stand-ins tell what they show).
	public static StringWriter Escutar()
	{
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	// Loads scene "Jogo" (the main menu) after an optional saved progress ("pij") and runs that many
	// frames: the first draws the menu, a second what its start began (the launch connection). Nothing
	// is reset here: what the test set up before (progress, platform data) stays.
	public static void Abrir(string save = null, int quadros = 1)
	{
		if (save != null)
			PlayerPrefs.SetString("pij", save);
		EngineHost.LoadScene("Jogo");
		for (int i = 0; i < quadros; i++) EngineHost.Frame();
	}

	// The menu's play button is Qualario himself, drawn with no text and no style.
	public static GuiControl BotaoJogar() { return EngineHost.Controls.First(c => c.Kind == "Button" && c.Style == "none"); }

	public static void Jogar() { Clicar(BotaoJogar()); }

	// Runs until the end-of-run screen is up, 90 s at most; the screen, or null.
	public static GUITelaDePontos AteATelaFinal()
	{
		GUITelaDePontos tela = null;
		RodarAte(() => (tela = UnityEngine.Object.FindObjectOfType(typeof(GUITelaDePontos)) as GUITelaDePontos) != null, 90);
		return tela;
	}

	public static bool RodarAte(Func<bool> condicao, float segundos)
	{
		for (int i = 0; i < segundos * 60; i++)
		{
			if (condicao()) return true;
			EngineHost.Frame();
		}
		return condicao();
	}

	// Clicks the first control drawn with that text and runs a frame so the click is handled.
	public static void Clicar(string texto)
	{
		Assert.True(EngineHost.Click(texto), "no control \"" + texto + "\"");
		EngineHost.Frame();
	}

	public static void Clicar(GuiControl c)
	{
		Assert.NotNull(c);
		EngineHost.Click(c.Index);
		EngineHost.Frame();
	}

	// The back button of the menus and shops, at btVoltar; one more frame for what draws after it.
	public static void Voltar()
	{
		Clicar(BotaoEm(GUIRects.GetInstance().btVoltar));
		EngineHost.Frame();
	}

	public static bool Mostra(string texto) { return EngineHost.Controls.Any(c => c.Text == texto); }

	public static GuiControl Botao(string texto) { return EngineHost.Controls.FirstOrDefault(c => c.Kind == "Button" && c.Text == texto); }

	public static GuiControl BotaoEm(Rect r) { return EngineHost.Controls.FirstOrDefault(c => c.Kind == "Button" && c.Rect.Equals(r)); }

	public static string T(TextosEnum t) { return Textos.GetInstance().GetTexto(t); }

	public static GameObject Jogador() { return GameObject.FindWithTag("Player"); }

	public static PlayerStatus Status() { return Jogador().GetComponent<PlayerStatus>(); }

	// The saved game ("pij") as PlayerInfo.Salvar last wrote it.
	public static JsonElement Save() { return JsonDocument.Parse(PlayerPrefs.GetString("pij")).RootElement; }

	// The player's score on a leaderboard of the Social API.
	public static void ValorNoPlacar(string id, long esperado)
	{
		ILeaderboard placar = Social.CreateLeaderboard();
		placar.id = id;
		placar.LoadScores(ok => Assert.True(ok));
		Assert.Equal(esperado, placar.localUserScore.value);
	}
}

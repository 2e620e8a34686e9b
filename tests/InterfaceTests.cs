// The interface rules the jobs rest on (issue 3): the GUI layout (GUIRects) fitted to the screen and
// its saved adjustment, the pause of a run (GUIMenuInGame / MenuInGame) and the rewarded video of the
// revive panel (PlayerHUD / RewardedAdsManager), through scene "Jogo" as the host builds it.
using System.Linq;
using UnityEngine.Advertisements;

public class InterfaceTests : PartidaNova
{
	static Rect RectDe(string texto) { return EngineHost.Controls.First(c => c.Text == texto).Rect; }

	[Fact]
	public void OuyaSplashAdjustsTheScreenAndTheMenuIsDrawnScaled()
	{
		Abrir();
		EngineHost.Platform = RuntimePlatform.Android;
		GameInfo.tipoAndroidDaVersao = TipoAndroid.OUYA;
		EngineHost.LoadScene("Splash");
		EngineHost.Run(4.2f);
		Assert.Equal("Splash", EngineHost.Scene);   // waiting for the adjustment
		// Down on the stick for a second shrinks the area by a tenth; Jump keeps it.
		EngineHost.SetAxis("Vertical", -1);
		EngineHost.Run(1);
		EngineHost.SetAxis("Vertical", 0);
		EngineHost.Press("Jump");
		Assert.True(RodarAte(() => EngineHost.Scene == "Jogo", 1));
		EngineHost.Frame();
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("ajusteTela"), 2);
		Rect r = RectDe(T(TextosEnum.REMOVER_ADS));
		Assert.Equal(64 + 958 * 0.9f, r.x, 0);
		Assert.Equal(324 * 0.9f, r.width, 0);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PauseButtonStopsTheRunAndTheSecondPressResumes()
	{
		Abrir();
		Jogar();
		EngineHost.Run(1);
		Clicar(T(TextosEnum.PAUSAR));
		Assert.True(MenuInGame.Pausado());
		float x = Jogador().transform.position.x, t = Time.time;
		EngineHost.Run(1);
		Assert.Equal(t, Time.time);
		Assert.Equal(x, Jogador().transform.position.x);
		Assert.True(Mostra(T(TextosEnum.RECORDES)));   // the bests while paused

		Clicar(T(TextosEnum.RETOMAR));
		Assert.False(MenuInGame.Pausado());
		Assert.Equal(1, Time.timeScale);
		EngineHost.Run(0.5f);
		Assert.True(Jogador().transform.position.x > x + 4);
		Assert.True(Mostra(T(TextosEnum.PAUSAR)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PausedPanelSavesTheAudioSwitchAndGivesUpTheRun()
	{
		Abrir();
		Jogar();
		EngineHost.Run(1);
		Clicar(T(TextosEnum.PAUSAR));
		EngineHost.Frame();
		Assert.True(Mostra(T(TextosEnum.JOGO_EM_PAUSA)));
		bool audio = Opcoes.GetOpcoes().GetAudio();
		Clicar(T(TextosEnum.FR006));
		Assert.Equal(!audio, Save().GetProperty("op").GetProperty("a").GetBoolean());

		Clicar(T(TextosEnum.DESISTIR));
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(GUITelaDePontos)));
		Assert.True(PlayerInfo.GetPlayerInfo().GetMaxDistancia() > 0);   // the run's records are kept
		Assert.True(RodarAte(() => Jogador().GetComponent<Rigidbody>().velocity.magnitude < 0.1f, 3));
		Assert.True(RodarAte(() => Botao(T(TextosEnum.JOGAR_DE_NOVO)) != null, 5));
		Assert.Empty(EngineHost.Errors);
	}

	// Dies on the first obstacle with a video on offer (the last one far enough behind).
	static void MorrerComVideo()
	{
		Abrir();
		RewardedAdsManager.SetUltimaPosXQueCompletouVideo(-1000);
		Jogar();
		Assert.True(RodarAte(() => Mostra(T(TextosEnum.FR035)), 8), "no video offered");
		Assert.True(Status().Morrendo());
	}

	[Fact]
	public void CompletedVideoRevivesForFree()
	{
		MorrerComVideo();
		int gemas = Status().GetEsmeraldas();
		float x = Jogador().transform.position.x;
		Clicar(T(TextosEnum.SIM));
		EngineHost.Frame();
		Assert.False(Status().Morrendo());
		Assert.Equal(gemas, Status().GetEsmeraldas());
		// The next video is offered only 1000 units further on.
		Assert.Equal(x, RewardedAdsManager.GetUltimaPosXQueCompletouVideo(), 1);
		Assert.True(RodarAte(() => !Status().Revivendo(), 5));
		Assert.Equal(UnityAdsRewardedResult.AGUARDANDO, RewardedAdsManager.GetResultado());
		EngineHost.Run(1);
		Assert.False(Status().EstaMorto());
		Assert.True(Jogador().transform.position.x > x + 5);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void SkippedOrFailedVideoDoesNotRevive()
	{
		MorrerComVideo();
		Advertisement.SkipNextVideo();
		Clicar(T(TextosEnum.SIM));
		Assert.Equal(UnityAdsRewardedResult.EVITADO, RewardedAdsManager.GetResultado());
		EngineHost.Run(3);   // longer than the revive countdown: the offer waits, no revive
		Assert.True(Status().Morrendo());
		Assert.True(Mostra(T(TextosEnum.FR035)));

		// No video to show: the offer goes, the countdown runs out and the run ends unrevived.
		Advertisement.SetFailing(true);
		Assert.True(RodarAte(() => Status().EstaMorto(), 4));
		Assert.False(Status().Revivendo());
		Assert.Equal(-1000, RewardedAdsManager.GetUltimaPosXQueCompletouVideo());
		Assert.Empty(EngineHost.Errors);
	}
}

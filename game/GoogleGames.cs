/*
 * Wraps the Google Play plugin for sign-in, leaderboards, achievements and one saved-game slot,
 * with all state kept in static fields. Setup subscribes the plugin callbacks. Conectar or SignIn
 * starts a connection, and a successful result marks the user signed in and calls Sincronizar.
 * Sincronizar moves estado on one stage per call and starts that stage's load. Each load handler
 * merges its result and calls Sincronizar again, so leaderboards, achievements and the save load
 * in that order until estado is SINCRONIZADO. A failed load still advances the chain.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GoogleGames : MonoBehaviour
{
	[NonSerialized]
	private static EstadoSincronizacao estado;
	[NonSerialized]
	private static bool setupOk;
	[NonSerialized]
	private static bool logado;
	[NonSerialized]
	private static bool falhouAoConectar;
	/// <summary>
	/// This also works as the auto-connect switch. Conectar does nothing unless Setup got true or
	/// SignIn has run, and SignOut clears it.
	/// </summary>
	[NonSerialized]
	private static bool signIniciadoPorUsuario;
	[NonSerialized]
	private static bool salvando;

	public static bool SignIniciadoPorUsuario()
	{
		return signIniciadoPorUsuario;
	}

	public static bool Falhou()
	{
		return falhouAoConectar;
	}

	public static bool Trabalhando()
	{
		return !(estado == EstadoSincronizacao.NAO_SINCRONIZADO || estado == EstadoSincronizacao.SINCRONIZADO);
	}

	public static void SetLogado(bool vl)
	{
		logado = vl;
		// Signing in only turns CONECTANDO into NAO_SINCRONIZADO, which lets Sincronizar start
		// from its first stage. A sync under way or finished is left alone.
		if (!logado)
		{
			estado = EstadoSincronizacao.NAO_SINCRONIZADO;
		}
		else if (estado == EstadoSincronizacao.CONECTANDO)
		{
			estado = EstadoSincronizacao.NAO_SINCRONIZADO;
		}
	}

	public static bool Logado()
	{
		return logado;
	}

	public static void Setup(bool logarAutomaticamente)
	{
		if (!setupOk)
		{
			// Only the first call's argument counts, because setupOk stops later calls from
			// changing it or subscribing the handlers again.
			signIniciadoPorUsuario = logarAutomaticamente;
			GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
			GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
			GooglePlayManager.ActionAchievementsLoaded += OnAchievementsLoaded;
			GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
			GooglePlaySavedGamesManager.ActionConflict += ActionConflict;
			setupOk = true;
		}
	}

	public static void Conectar()
	{
		if (signIniciadoPorUsuario)
		{
			estado = EstadoSincronizacao.CONECTANDO;
			SA_Singleton<GooglePlayConnection>.Instance.connect();
		}
	}

	public static void SignIn()
	{
		signIniciadoPorUsuario = true;
		estado = EstadoSincronizacao.CONECTANDO;
		SA_Singleton<GooglePlayConnection>.Instance.connect();
	}

	public static void SignOut()
	{
		signIniciadoPorUsuario = false;
		SetLogado(false);
		// SetLogado(false) also resets estado, so the next successful connection syncs everything
		// again.
		SA_Singleton<GooglePlusAPI>.Instance.ClearDefaultAccount();
	}

	public static void MostrarAchievements()
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
	}

	public static void MostrarLeaderboards()
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
	}

	public static void MostrarLeaderboard(string id)
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(id);
	}

	public static void AtualizarLeaderboard(string id, int vl)
	{
		SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(id, AuxiliarC.ConverterLongParaInt(vl));
	}

	public static void DesbloquearConquista(string id)
	{
		SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(id);
	}

	public static void GetPlacar(string idPlacar)
	{
		SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar);
	}

	public static void GetPlacares()
	{
		SA_Singleton<GooglePlayManager>.Instance.LoadLeaderBoards();
	}

	public static void GetConquistas()
	{
		SA_Singleton<GooglePlayManager>.Instance.LoadAchievements();
	}

	public static void SaveGame(string save)
	{
		// salvando drops a call made while a save is being built; the flag is cleared again before
		// returning.
		if (salvando)
			return;

		salvando = true;
		int width = Screen.width;
		int height = Screen.height;
		// The current screen is read into an RGB24 texture with no mipmaps and passed as the
		// snapshot's cover image, then destroyed after the snapshot call.
		Texture2D capa = new Texture2D(width, height, TextureFormat.RGB24, false);
		capa.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		capa.Apply();
		// Every save uses the one snapshot name "slot_1", which LoadGame reads back. The
		// description appends local time as MM/dd/yyyy H:mm:ss, with no leading zero on the hour.
		SA_Singleton<GooglePlaySavedGamesManager>.Instance.CreateNewSnapshot("slot_1", "Salvo em: " + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss"), capa, save, 0L);
		Destroy(capa);
		salvando = false;
	}

	public static void LoadGame()
	{
		SA_Singleton<GooglePlaySavedGamesManager>.Instance.LoadSpanshotByName("slot_1");
	}

	public static void Sincronizar()
	{
		if (estado == EstadoSincronizacao.SINCRONIZADO)
		{
			return;
		}
		// Each case moves estado one stage on and starts that stage's load. NAO_SINCRONIZADO loads
		// leaderboards, SINCRONIZANDO_PLACARES loads achievements, SINCRONIZANDO_CONQUISTAS loads
		// the save, and SINCRONIZANDO_SAVE only marks the end. CONECTANDO has no case, so a call
		// made before SetLogado(true) resets it does nothing.
		switch (estado)
		{
			case EstadoSincronizacao.NAO_SINCRONIZADO:
				{
					estado = EstadoSincronizacao.SINCRONIZANDO_PLACARES;
					// The load handlers drop themselves after one answer: a later sign-in subscribes
					// them again (once), or its sync would wait for them forever.
					GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
					GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
					GooglePlayManager.ActionAchievementsLoaded -= OnAchievementsLoaded;
					GooglePlayManager.ActionAchievementsLoaded += OnAchievementsLoaded;
					GetPlacares();
					break;
				}
			case EstadoSincronizacao.SINCRONIZANDO_PLACARES:
				{
					estado = EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS;
					GetConquistas();
					break;
				}
			case EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS:
				{
					estado = EstadoSincronizacao.SINCRONIZANDO_SAVE;
					LoadGame();
					break;
				}
			case EstadoSincronizacao.SINCRONIZANDO_SAVE:
				{
					estado = EstadoSincronizacao.SINCRONIZADO;
					break;
				}
		}
	}

	private static void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
		if (result.IsSuccess)
		{
			Debug.Log("Connected!");
			// Order matters: SetLogado(true) turns CONECTANDO into NAO_SINCRONIZADO before
			// Sincronizar runs, so the sync starts at the leaderboard stage.
			falhouAoConectar = false;
			SetLogado(true);
			Sincronizar();
		}
		else
		{
			SetLogado(false);
			// falhouAoConectar stays true until a later connection succeeds; Falhou reports it.
			falhouAoConectar = true;
		}
	}

	private static void OnLeaderBoardsLoaded(GooglePlayResult result)
	{
		// Unsubscribes at once, so only the first leaderboard load of a sync is merged.
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		if (result.isSuccess)
		{
			string idPlacar = null;
			GPLeaderBoard leaderboard = null;
            long scoreRemoto = 0;
            int score = 0;
			idPlacar = SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO);
			// A board the plugin has not returned is skipped. For the others, the friends all-time
			// score is merged with the local value and the larger side wins. Local 120 against
			// remote 90 submits 120, and local 80 against remote 90 stores 90 locally. Equal
			// values rewrite the same local number and submit nothing.
			if (SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar) != null)
			{
				leaderboard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar);
				scoreRemoto = leaderboard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).score;
                score = AuxiliarC.ConverterLongParaInt(scoreRemoto);
				if (PlayerInfo.GetPlayerInfo().GetMaxPontos() <= score)
				{
					PlayerInfo.GetPlayerInfo().SetMaxPontos(score);
				}
				else
				{
					AtualizarLeaderboard(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO), PlayerInfo.GetPlayerInfo().GetMaxPontos());
				}
			}
			idPlacar = SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA);
			if (SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar) != null)
			{
				leaderboard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar);
                scoreRemoto = leaderboard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).score;
                score = AuxiliarC.ConverterLongParaInt(scoreRemoto);
				if (PlayerInfo.GetPlayerInfo().GetMaxDistancia() <= score)
				{
					PlayerInfo.GetPlayerInfo().SetMaxDistancia(score);
				}
				else
				{
					AtualizarLeaderboard(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA), PlayerInfo.GetPlayerInfo().GetMaxDistancia());
				}
			}
			idPlacar = SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL);
			if (SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar) != null)
			{
				leaderboard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar);
                scoreRemoto = leaderboard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).score;
                score = AuxiliarC.ConverterLongParaInt(scoreRemoto);
				if (PlayerInfo.GetPlayerInfo().GetPontosTotais() <= score)
				{
					PlayerInfo.GetPlayerInfo().SetPontosTotais(score);
				}
				else
				{
					AtualizarLeaderboard(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL), PlayerInfo.GetPlayerInfo().GetPontosTotais());
				}
			}
			idPlacar = SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL);
			if (SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar) != null)
			{
				leaderboard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(idPlacar);
                scoreRemoto = leaderboard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).score;
                score = AuxiliarC.ConverterLongParaInt(scoreRemoto);
				if (PlayerInfo.GetPlayerInfo().GetDistanciaTotal() <= score)
				{
					PlayerInfo.GetPlayerInfo().SetDistanciaTotal(score);
				}
				else
				{
					AtualizarLeaderboard(SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL), PlayerInfo.GetPlayerInfo().GetDistanciaTotal());
				}
			}
		}
		else
		{
			// A failed load only shows a message; the Sincronizar call below still moves on to
			// achievements.
			AndroidMessage.Create("Leader-Boards Loaded error: ", result.message);
		}
		Sincronizar();
	}

	private static void OnAchievementsLoaded(GooglePlayResult result)
	{
		GooglePlayManager.ActionAchievementsLoaded -= OnAchievementsLoaded;
		if (result.isSuccess)
		{
			string text = string.Empty;
			foreach (string id in SA_Singleton<GooglePlayManager>.Instance.achievements.Keys)
			{
				GPAchievement achievement = SA_Singleton<GooglePlayManager>.Instance.GetAchievement(id);
				// Only unlocked achievements count, and their ids are joined without a separator
				// before SistemaConquistas receives them.
				if (achievement.state == GPAchievementState.STATE_UNLOCKED)
				{
					text = text + achievement.id;
				}
			}
			SistemaConquistas.SincronizarConquistas(text);
		}
		else
		{
			AndroidMessage.Create("Achievements Loaded error: ", result.message);
		}
		Sincronizar();
	}

	private static void ActionGameSaveLoaded(GP_SpanshotLoadResult result)
	{
		if (result.isSuccess)
		{
			string text = null;
			try
			{
				text = System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes);
				Boomlagoon.JSON.JSONObject savedData = Boomlagoon.JSON.JSONObject.Parse(text);
				Boomlagoon.JSON.JSONObject playerInfoData = savedData.GetObject("pi");
				Debug.Log("FIM SaveGame pelo Metodo Antigo -> OK (try)");
			}
			catch (Exception)
			{
				text = AuxiliarC.GetString(result.Snapshot.bytes);
				Debug.Log("FIM SaveGame pelo Metodo NOVO -> OK (catch)");
			}
			// Empty text, or text containing "@", is not passed to PlayerInfo. A failed load
			// likewise changes nothing, and both cases still advance the chain to SINCRONIZADO.
			if (!text.Contains("@") && text != string.Empty)
			{
				PlayerInfo.GetPlayerInfo().CarregarDadosExternos(text);
			}
		}
		Sincronizar();
	}

	private static void ActionConflict(GP_SnapshotConflict result)
	{
		Debug.Log("Conflict Detected: ");
		GP_Snapshot snapshot = result.Snapshot;
		GP_Snapshot conflictingSnapshot = result.ConflictingSnapshot;
		GP_Snapshot maisRecente = snapshot;
		// The later LastModifiedTimestamp wins; on a tie the result's Snapshot is kept.
		if (snapshot.meta.LastModifiedTimestamp < conflictingSnapshot.meta.LastModifiedTimestamp)
		{
			maisRecente = conflictingSnapshot;
		}
		result.Resolve(maisRecente);
	}

	public void Main()
	{
	}
}

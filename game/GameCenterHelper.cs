/*
 * Signs the local user in through Unity's Social API, then runs a chained sync that reports to
 * MenuPrincipal. Setup starts authentication, and success starts loading achievements. The
 * achievements callback then starts the first leaderboard load. The shared static estado records
 * the current stage. Score reports and the system UIs are skipped unless logado is true.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class GameCenterHelper : MonoBehaviour
{
	[NonSerialized]
	private static bool setupOk;
	[NonSerialized]
	private static bool logado;
	[NonSerialized]
	private static ILeaderboard placar;
	[NonSerialized]
	private static EstadoSincronizacao estado;

	public static bool Trabalhando()
	{
		// Any state other than the two settled ones counts as busy, such as CONECTANDO or a
		// SINCRONIZANDO_ stage.
		return !(estado == EstadoSincronizacao.NAO_SINCRONIZADO || estado == EstadoSincronizacao.SINCRONIZADO);
	}

	public static bool Logado()
	{
		return logado;
	}

	public static void Setup()
	{
		if (!setupOk)
		{
			estado = EstadoSincronizacao.CONECTANDO;
			Social.localUser.Authenticate(ProcessAuthentication);
			// setupOk is set whatever the outcome, so a later Setup call never retries a failed
			// sign-in.
			setupOk = true;
		}
	}

	private static void ProcessAuthentication(bool success)
	{
		if (success)
		{
			Opcoes.GetOpcoes().SetSocial(true);
			logado = true;
			// Only a first sign-in (CONECTANDO, from Setup) or an unsynced state starts a sync; a
			// success arriving mid-sync does not restart it.
			if (estado == EstadoSincronizacao.NAO_SINCRONIZADO || estado == EstadoSincronizacao.CONECTANDO)
			{
				Sincronizar();
			}
		}
		else
		{
			Opcoes.GetOpcoes().SetSocial(false);
			logado = false;
			estado = EstadoSincronizacao.NAO_SINCRONIZADO;
		}
	}

	public static string GetPlacarId()
	{
		return placar.id;
	}

	private static void Sincronizar()
	{
		// With no MenuPrincipal instance nothing loads and estado stays where it was, so
		// Trabalhando keeps returning true.
		if (MenuPrincipal.GetInstance())
		{
			CarregarConquistas();
		}
	}

	public static void AtualizarPlacar(string id, int pontos)
	{
		if (logado)
		{
			Social.ReportScore(pontos, id, AtualizarPlacarCallback);
		}
	}

	private static void AtualizarPlacarCallback(bool res)
	{
		if (res)
		{
		}
	}

	public static void DesbloquearConquista(string id)
	{
		if (logado)
		{
		}
	}

	public static void MostrarPlacares()
	{
		if (logado)
		{
			Social.ShowLeaderboardUI();
		}
	}

	public static void MostrarConquistas()
	{
		if (logado)
		{
			Social.ShowAchievementsUI();
		}
	}

	public static void CarregarConquistas()
	{
		estado = EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS;
		Social.LoadAchievements(CarregarConquistasCallback);
	}

	private static void CarregarConquistasCallback(IAchievement[] achievements)
	{
		string text = string.Empty;
		if (achievements != null && achievements.Length > 0)
		{
			foreach (IAchievement achievement in achievements)
			{
				// Ids are joined with no separator, so "a1" and "b2" give "a1b2"; an empty result
				// goes to NaoRecebeuAchievements.
				text = text + achievement.id;
			}
		}
		MenuPrincipal menuPrincipal = MenuPrincipal.GetInstance();
		if (menuPrincipal)
		{
			if (text != string.Empty)
			{
				menuPrincipal.RecebeuAchievements(text);
			}
			else
			{
				menuPrincipal.NaoRecebeuAchievements("ok");
			}
		}
		else
		{
			// Without a menu, ErroNaSincronizacao still starts the first leaderboard load, since
			// estado is SINCRONIZANDO_CONQUISTAS; the return stops that load starting twice.
			ErroNaSincronizacao();
			return;
		}
		CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO));
	}

	public static void CarregarPlacares(string placarId)
	{
		estado = EstadoSincronizacao.SINCRONIZANDO_PLACARES;
		placar = Social.CreateLeaderboard();
		placar.id = placarId;
		placar.LoadScores(ResultadoPlacares);
	}

	private static void ResultadoPlacares(bool resultado)
	{
		MenuPrincipal menuPrincipal = MenuPrincipal.GetInstance();
		if (menuPrincipal)
		{
			if (resultado)
			{
				menuPrincipal.RecebeuLeaderboard(placar.localUserScore.value.ToString());
			}
			else
			{
				menuPrincipal.NaoRecebeuLeaderboard("ok");
			}
		}
		else
		{
			ErroNaSincronizacao();
		}
	}

	public static void SincronizarProximoPlacar()
	{
		// The boards run in the order MELHOR_PONTUACAO, MELHOR_DISTANCIA, PONTUACAO_TOTAL,
		// DISTANCIA_TOTAL. After the last board, or for any other id, estado becomes SINCRONIZADO.
		// placar must already hold a board set by CarregarPlacares.
		if (placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO)))
		{
			CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA));
		}
		else if (placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA)))
		{
			CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL));
		}
		else if (placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL)))
		{
			CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL));
		}
		else
		{
			estado = EstadoSincronizacao.SINCRONIZADO;
		}
	}

	public static void ErroNaSincronizacao()
	{
		if (estado == EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS)
		{
			CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO));
		}
		else
		{
			estado = EstadoSincronizacao.NAO_SINCRONIZADO;
		}
	}

	public void Main()
	{
	}
}

/*
 * Wraps Unity's Social API for sign-in, leaderboards and achievements, and drives a sync sequence
 * through the static estado field. After a successful sign-in, Sincronizar loads the best-score
 * leaderboard, and SincronizarProximoPlacar then walks four leaderboards in a fixed order. After
 * that, Sincronizar loads achievements and finally calls LoadGame. Results go to the MenuPrincipal
 * instance. Any failure, or a missing menu, sets the state back to NAO_SINCRONIZADO, so the next
 * Sincronizar starts over.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class PlataformasSociais : MonoBehaviour
{
    /// <summary>
    /// Position in the sync sequence; Trabalhando and Sincronizar branch on it.
    /// </summary>
    [NonSerialized] private static EstadoSincronizacao estado;
    [NonSerialized] private static AcaoSaveGame acaoSaveGame;
    [NonSerialized] private static bool setupOk;
    [NonSerialized] private static bool logado;
    [NonSerialized] private static bool falhouAoConectar;
    /// <summary>
    /// Leaderboard most recently created by CarregarPlacares. It is null until that method first
    /// runs, so GetPlacarId and SincronizarProximoPlacar need it called beforehand.
    /// </summary>
    [NonSerialized] private static ILeaderboard placar;
    [NonSerialized] private static bool signIniciadoPorUsuario;
    [NonSerialized] private static bool salvando;
    [NonSerialized] private static string saveString;

    public static bool SignIniciadoPorUsuario()
    {
        return signIniciadoPorUsuario;
    }

    public static bool Falhou()
    {
        return falhouAoConectar;
    }

    public static string GetPlacarId()
    {
        return placar.id;
    }

    public static bool Trabalhando()
    {
        // True for any in-progress state, such as CONECTANDO or SINCRONIZANDO_PLACARES, and false
        // only when idle at either end of the sequence.
        return !(estado == EstadoSincronizacao.NAO_SINCRONIZADO || estado == EstadoSincronizacao.SINCRONIZADO);
    }

    public static void SetLogado(bool vl)
    {
        logado = vl;
        // Logging out always resets the sequence. Logging in while CONECTANDO moves to
        // NAO_SINCRONIZADO, so the following Sincronizar starts with leaderboards. In any other
        // state, logging in leaves estado unchanged.
        if (!logado)
            estado = EstadoSincronizacao.NAO_SINCRONIZADO;
        else if (estado == EstadoSincronizacao.CONECTANDO)
            estado = EstadoSincronizacao.NAO_SINCRONIZADO;
    }

    public static bool Logado()
    {
        return logado;
    }

    public static void Setup(bool logarAutomaticamente)
    {
    }

    public static void Conectar()
    {
    }

    public static void SignIn()
    {
        signIniciadoPorUsuario = true;
        estado = EstadoSincronizacao.CONECTANDO;
        // Authentication is asynchronous. The result arrives in ResultadoAutenticacao.
        UnityEngine.Social.localUser.Authenticate(ResultadoAutenticacao);
    }

    public static void FalhouAoAutenticar()
    {
        // Resets the sync state through SetLogado and sets the flag that Falhou reports; only a
        // successful ResultadoAutenticacao clears it again.
        SetLogado(false);
        falhouAoConectar = true;
    }

    public static void SignOut()
    {
        signIniciadoPorUsuario = false;
        SetLogado(false);
    }

    public static void MostrarAchievements()
    {
        if (logado)
            UnityEngine.Social.ShowAchievementsUI();
    }

    public static void MostrarLeaderboards()
    {
        if (logado)
            UnityEngine.Social.ShowLeaderboardUI();
    }

    public static void MostrarLeaderboard(string id)
    {
    }

    public static void AtualizarLeaderboard(string id, int vl)
    {
        // The result of ReportScore goes to AtualizarLeaderboardCallback and is not checked.
        if (logado)
            UnityEngine.Social.ReportScore(vl, id, AtualizarLeaderboardCallback);
    }

    public static void DesbloquearConquista(string id)
    {
        if (logado)
        {
        }
    }

    public static void GetPlacar(string idPlacar)
    {
    }

    public static void GetPlacares()
    {
        CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO));
    }

    public static void CarregarPlacares(string placarId)
    {
        // Each call replaces placar, so only the last leaderboard loaded is remembered. Global
        // all-time scores are requested, and the reply arrives in ResultadoPlacares.
        estado = EstadoSincronizacao.SINCRONIZANDO_PLACARES;
        placar = UnityEngine.Social.CreateLeaderboard();
        placar.id = placarId;
        placar.userScope = UserScope.Global;
        placar.timeScope = TimeScope.AllTime;
        placar.LoadScores(ResultadoPlacares);
    }

    private static void ResultadoPlacares(bool resultado)
    {
        var menuPrincipal = MenuPrincipal.GetInstance();
        // On success only the local user's score is handed on. Nothing here moves to the next
        // leaderboard; that waits for a later SincronizarProximoPlacar call.
        if (menuPrincipal)
            if (resultado)
            {
                // localUserScore.value is a long; the cast to int drops anything beyond int range.
                menuPrincipal.RecebeuLeaderboard(placar.id, (int) placar.localUserScore.value);
            }
            else
            {
                ErroNaSincronizacao();
            }
        else
            ErroNaSincronizacao();
    }

    public static void SincronizarProximoPlacar()
    {
        // The order is MELHOR_PONTUACAO, MELHOR_DISTANCIA, PONTUACAO_TOTAL, DISTANCIA_TOTAL. Any
        // id other than the first three, DISTANCIA_TOTAL included, ends the leaderboard phase.
        if (placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO)))
            CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA));
        else if (placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA)))
            CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL));
        else if (placar.id.Equals(SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL)))
            CarregarPlacares(SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL));
        else
        {
            // Marking the phase done before calling Sincronizar makes it go on to achievements.
            estado = EstadoSincronizacao.SINCRONIZOU_PLACARES;
            Sincronizar();
        }
    }

    public static void GetConquistas()
    {
        estado = EstadoSincronizacao.SINCRONIZANDO_CONQUISTAS;
        UnityEngine.Social.LoadAchievements(CarregarConquistasCallback);
    }

    private static void CarregarConquistasCallback(IAchievement[] achievements)
    {
        // For completed achievements with ids a1 and b2, ids ends up as a1b2.
        var ids = string.Empty;
        // Completed ids are joined with no separator. No completed achievements leaves ids empty,
        // which is treated as a sync error, the same as a null array.
        if (achievements != null && achievements.Length > 0)
        {
            foreach (var achievement in achievements)
                if (achievement.completed)
                    ids = ids + achievement.id;
        }

        var menuPrincipal = MenuPrincipal.GetInstance();
        if (menuPrincipal)
            if (!ids.Equals(string.Empty))
            {
                menuPrincipal.RecebeuAchievements(ids);
                // The state is set before Sincronizar so that the next step is LoadGame rather
                // than reloading achievements.
                estado = EstadoSincronizacao.SINCRONIZOU_CONQUISTAS;
                Sincronizar();
            }
            else
            {
                ErroNaSincronizacao();
            }
        else
            ErroNaSincronizacao();
    }

    public static void SaveGame(string save)
    {
    }

    public static void LoadGame()
    {
    }

    public static void Sincronizar()
    {
        // Mid-step states such as CONECTANDO or SINCRONIZANDO_CONQUISTAS match no branch, so
        // calling this while a load is pending starts nothing new.
        if (estado == EstadoSincronizacao.SINCRONIZADO)
            return;
        if (estado == EstadoSincronizacao.NAO_SINCRONIZADO)
            GetPlacares();
        else if (estado == EstadoSincronizacao.SINCRONIZOU_PLACARES)
            GetConquistas();
        else if (estado == EstadoSincronizacao.SINCRONIZOU_CONQUISTAS)
            LoadGame();
    }

    public static void ErroNaSincronizacao()
    {
        // Returning to the start makes the next Sincronizar reload from the first leaderboard.
        estado = EstadoSincronizacao.NAO_SINCRONIZADO;
    }

    public virtual void Main()
    {
    }

    internal static void ResultadoAutenticacao(bool success)
    {
        // Both the callback result and the local user's authenticated flag must be true. Only then
        // is the social option stored in Opcoes, falhouAoConectar cleared and syncing started
        // right away.
        if (success)
            if (UnityEngine.Social.localUser.authenticated)
            {
                Opcoes.GetOpcoes().SetSocial(true);
                SetLogado(true);
                falhouAoConectar = false;
                Sincronizar();
            }
            else
            {
                FalhouAoAutenticar();
            }
        else
            FalhouAoAutenticar();
    }

    internal static void AtualizarLeaderboardCallback(bool success)
    {
    }
}

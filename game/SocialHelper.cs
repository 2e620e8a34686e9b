/*
 * Maps each leaderboard kind to its fixed identifier string through a static array filled on first
 * lookup, and passes the busy and signed-in status queries straight through to GoogleGames.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SocialHelper : MonoBehaviour
{
    [NonSerialized]
    private static string[] placares;

    public static string GetCodigoPlacar(PlacaresSociais tipo)
    {
        // Built on first use. PlacaresSociais values must stay 0–3 to index this array.
        if (placares == null)
        {
            placares = new string[4];
            placares[(int)PlacaresSociais.MELHOR_PONTUACAO] = "LEADERBOARD_ID_1";
            placares[(int)PlacaresSociais.MELHOR_DISTANCIA] = "LEADERBOARD_ID_2";
            placares[(int)PlacaresSociais.PONTUACAO_TOTAL] = "LEADERBOARD_ID_3";
            placares[(int)PlacaresSociais.DISTANCIA_TOTAL] = "LEADERBOARD_ID_4";
        }
        // A value outside the array's four slots throws IndexOutOfRangeException here instead of
        // returning null.
        return placares[(int)tipo];
    }

    public static bool Trabalhando()
    {
        return GoogleGames.Trabalhando();
    }

    public static bool Logado()
    {
        return GoogleGames.Logado();
    }

    public virtual void Main()
    {
    }
}

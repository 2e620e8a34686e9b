/*
 * Draws a strip of controller button hints, each an icon plus a caption, for up to four buttons.
 * The strip uses Unity's immediate-mode GUI, so it is called from OnGUI. The public overloads only
 * pad the unused slots with NENHUM and empty text before passing to Botoes, which sizes one box
 * and places each slot at a fixed offset.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIOuya : MonoBehaviour
{
    public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string t)
    {
        Botoes(posX, posY, bt, t, BotoesOUYA.NENHUM, string.Empty, BotoesOUYA.NENHUM, string.Empty, BotoesOUYA.NENHUM, string.Empty);
    }

    public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string tUm, BotoesOUYA bt2, string tDois)
    {
        Botoes(posX, posY, bt, tUm, bt2, tDois, BotoesOUYA.NENHUM, string.Empty, BotoesOUYA.NENHUM, string.Empty);
    }

    public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string tUm, BotoesOUYA bt2, string tDois, BotoesOUYA bt3, string tTres)
    {
        Botoes(posX, posY, bt, tUm, bt2, tDois, bt3, tTres, BotoesOUYA.NENHUM, string.Empty);
    }

    public static void GetBotoes(int posX, int posY, BotoesOUYA bt, string tUm, BotoesOUYA bt2, string tDois, BotoesOUYA bt3, string tTres, BotoesOUYA bt4, string tQuatro)
    {
        Botoes(posX, posY, bt, tUm, bt2, tDois, bt3, tTres, bt4, tQuatro);
    }

    static void Botoes(int posX, int posY, BotoesOUYA um, string tUm, BotoesOUYA dois, string tDois, BotoesOUYA tres, string tTres, BotoesOUYA quatro, string tQuatro)
    {
        // Each slot is 190 wide. Every extra slot widens the box by 190 and shifts it left by 190,
        // so the right edge stays at posX + 190. For example, with two slots and posX 600, the box
        // spans 410 to 790.
        int tamanhoBox = 190;
        int imgOffY = posY + 8;
        int txtOffY = posY + 14;
        if (dois != BotoesOUYA.NENHUM)
        {
            tamanhoBox += 190;
            posX -= 190;
        }
        if (tres != BotoesOUYA.NENHUM)
        {
            tamanhoBox += 190;
            posX -= 190;
        }
        if (quatro != BotoesOUYA.NENHUM)
        {
            tamanhoBox += 190;
            posX -= 190;
        }
        GUI.Box(new Rect(posX, posY, tamanhoBox, 52f), string.Empty);
        // Slot offsets depend on parameter position (0, 190, 380, 570 plus padding), not on how
        // many slots are filled before it.
        if (um != BotoesOUYA.NENHUM)
        {
            // The icon is drawn as an empty label whose GUI style, looked up by name in the
            // current skin, supplies the image.
            GUI.Label(new Rect(posX + 10, imgOffY, 36f, 36f), string.Empty, GetBotaoString(um));
            GUI.Label(new Rect(posX + 52, txtOffY, 124f, 30f), tUm, "texto");
        }
        if (dois != BotoesOUYA.NENHUM)
        {
            GUI.Label(new Rect(posX + 200, imgOffY, 36f, 36f), string.Empty, GetBotaoString(dois));
            GUI.Label(new Rect(posX + 242, txtOffY, 124f, 30f), tDois, "texto");
        }
        if (tres != BotoesOUYA.NENHUM)
        {
            GUI.Label(new Rect(posX + 390, imgOffY, 36f, 36f), string.Empty, GetBotaoString(tres));
            GUI.Label(new Rect(posX + 432, txtOffY, 124f, 30f), tTres, "texto");
        }
        if (quatro != BotoesOUYA.NENHUM)
        {
            GUI.Label(new Rect(posX + 580, imgOffY, 36f, 36f), string.Empty, GetBotaoString(quatro));
            GUI.Label(new Rect(posX + 622, txtOffY, 124f, 30f), tQuatro, "texto");
        }
    }

    /// <summary>
    /// Maps a button to its GUI style name. NENHUM and any unlisted value give an empty string.
    /// </summary>
    static string GetBotaoString(BotoesOUYA bt)
    {
        string vl = string.Empty;
        switch (bt)
        {
            case BotoesOUYA.O:
                vl = "btO";
                break;
            case BotoesOUYA.U:
                vl = "btU";
                break;
            case BotoesOUYA.Y:
                vl = "btY";
                break;
            case BotoesOUYA.A:
                vl = "btA";
                break;
        }
        return vl;
    }

    public virtual void Main()
    {
    }
}

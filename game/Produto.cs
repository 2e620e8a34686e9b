/*
 * Describes a purchasable item and picks which store identifier to use for the current Android
 * store. That is the Google IAB code on Google Play and the OUYA code on OUYA, or otherwise the
 * generic codigo.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Produto
{
    public string nome;

    public int quantidade;

    public string preco = string.Empty;

    public TipoProduto tipo;

    public string codigo;

    public string codigoGoogleIAB;

    public string codigoAppStore;

    public string codigoOuya;

    public string codigoWindowsStore;

    public string testeCodigo;

    public bool consumoImediato;

    public string descricao;

    public virtual string GetQuantidadeString()
    {
        // The "0,0" format adds group separators and at least two digits, e.g. 5 becomes "05" and
        // 1500 becomes "1,500" in an English culture.
        return quantidade.ToString("0,0");
    }

    public virtual string GetCodigoDeLoja()
    {
        string result = codigo;
        if (GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY) result = codigoGoogleIAB;
        else if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA) result = codigoOuya;
        return result;
    }
}

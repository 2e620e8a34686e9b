/*
 * Holds one achievement's display data, target value, reward and state flags. It also holds a
 * platform code that SetCodigoSocial and GetCodigoSocial store in and read from the Google Play
 * field.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Conquista
{
    public string codigo;

    public string nome;

    public string descricao;

    public string tipo;

    public int valor;

    public Texture2D img;

    public int premio;

    public bool conquistada;

    public bool escondida;

    private string codigoGooglePlay;

    private string codigoGameCenter;

    public virtual void SetCodigoSocial(string codigoSocial)
    {
        codigoGooglePlay = codigoSocial;
    }

    public virtual string GetCodigoSocial()
    {
        return codigoGooglePlay;
    }
}

/*
 * Holds the player's armoured camel: level, experience, the equipped weapon, armour and special
 * part, the codes of parts bought so far, and a distance counter. One instance is kept in a static
 * field, created by GetPadrao or installed by SetCameloBlindado, and read back with
 * GetCameloBlindado. Equipped parts are resolved by code against the prefabs in the Resources
 * folder "PartesCamelo", both at construction and in RecarregarPartes. Bought parts are tracked as
 * concatenated code strings per type.
 */
using System;
using UnityEngine;

[Serializable]
public class CameloBlindado
{
    private int nivel;
    private int experiencia;
    /// <summary>
    /// Bought codes are appended without a separator, so the string reads like "AC000AC001".
    /// </summary>
    private string armasCompradas;
    private string armadurasCompradas;
    private string especiaisComprados;
    private ArmaCamelo arma;
    private ArmaduraCamelo armadura;
    private EspecialCamelo especial;
    /// <summary>
    /// Shared current camel; it is null until GetPadrao or SetCameloBlindado runs.
    /// </summary>
    [NonSerialized] private static CameloBlindado cameloBlindado;
    private int distanciaCorrida;

    /// <summary>
    /// The purchased lists come in the order armour, weapon, special, while the equipped codes come
    /// as armour, weapon, special and are reordered for DefinePartes.
    /// </summary>
    public CameloBlindado(string _armadurasCompradas, string _armasCompradas, string _especiaisComprados, string _codArmadura, string _codArma, string _codEspecial, int _nivel, int _experiencia)
    {
        armadurasCompradas = _armadurasCompradas;
        armasCompradas = _armasCompradas;
        especiaisComprados = _especiaisComprados;
        nivel = _nivel;
        experiencia = _experiencia;
        // DefinePartes takes (weapon, armour, special).
        DefinePartes(_codArma, _codArmadura, _codEspecial);
    }

    public virtual void SetDistanciaCorrida(int _d)
    {
        distanciaCorrida = _d;
    }

    /// <summary>
    /// Returns the accumulated distance and clears it in one call, so the same distance is not read
    /// twice.
    /// </summary>
    public virtual int GetDistanciaCorridaEZerar()
    {
        int result = distanciaCorrida;
        distanciaCorrida = 0;
        return result;
    }

    public virtual int GetDistanciaCorrida()
    {
        return distanciaCorrida;
    }

    public virtual void ZerarDistanciaCorrida()
    {
        distanciaCorrida = 0;
    }

    public static CameloBlindado GetCameloBlindado()
    {
        return cameloBlindado;
    }

    public static CameloBlindado GetPadrao()
    {
        // The first three arguments are the purchased lists and the next three the equipped codes,
        // so the default camel owns exactly the parts it wears.
        cameloBlindado = new CameloBlindado("ARC000", "AC000", "EC000", "ARC000", "AC000", "EC000", 1, 0);
        return cameloBlindado;
    }

    public static void SetCameloBlindado(CameloBlindado _cb)
    {
        cameloBlindado = _cb;
        // Tops experience up to at least the amount ExperienciaCamelo requires for the current
        // level. For example, if that is 500 and the camel has 320, it adds 180. Experience above
        // the threshold is left untouched.
        if (cameloBlindado.GetExperiencia() < ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel()))
        {
            cameloBlindado.AddExperiencia(ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel()) - cameloBlindado.GetExperiencia());
        }
    }

    public virtual void RecarregarPartes()
    {
        // Re-resolves all three slots from their current codes, so arma, armadura and especial
        // must already be set.
        DefinePartes(arma.cod, armadura.cod, especial.cod);
    }

    private void DefinePartes(string _codArma, string _codArmadura, string _codEspecial)
    {
        // Every asset in the folder is scanned, and only GameObjects are considered.
        object[] recursos = Resources.LoadAll("PartesCamelo");
        for (int i = 0; i < recursos.Length; i++)
        {
            if (recursos[i].GetType() == typeof(GameObject))
            {
                GameObject go = recursos[i] as GameObject;
                ParteCamelo parte = (ParteCamelo)go.GetComponent(typeof(ParteCamelo));
                // The chain is else-if, so a prefab fills at most one slot. A code with no
                // matching prefab leaves that slot at its previous value, which is null on
                // construction.
                if (_codArma == parte.cod)
                    arma = parte as ArmaCamelo;
                else if (_codArmadura == parte.cod)
                    armadura = parte as ArmaduraCamelo;
                else if (_codEspecial == parte.cod)
                    especial = parte as EspecialCamelo;
            }
        }
    }

    public virtual void SetParteCamelo(ParteCamelo _parte)
    {
        // Compares exact runtime types, so a subclass of one of the part types matches no branch
        // and is ignored.
        Type t = _parte.GetType();
        if (t == typeof(ArmaCamelo))
            arma = _parte as ArmaCamelo;
        else if (t == typeof(ArmaduraCamelo))
            armadura = _parte as ArmaduraCamelo;
        else if (t == typeof(EspecialCamelo))
            especial = _parte as EspecialCamelo;
    }

    public virtual void AddParteComprada(ParteCamelo _parte)
    {
        Type t = _parte.GetType();
        // Appends without checking for duplicates, so buying the same part twice repeats its code.
        if (t == typeof(ArmaCamelo))
            armasCompradas = armasCompradas + _parte.cod;
        else if (t == typeof(ArmaduraCamelo))
            armadurasCompradas = armadurasCompradas + _parte.cod;
        else if (t == typeof(EspecialCamelo))
            especiaisComprados = especiaisComprados + _parte.cod;
    }

    public virtual string GetPartesCompradas(TipoDeParteCamelo _tipo)
    {
        // Stays null for any TipoDeParteCamelo value not handled below.
        string s = null;
        switch (_tipo)
        {
            case TipoDeParteCamelo.ARMA:
                s = armasCompradas;
                break;
            case TipoDeParteCamelo.ARMADURA:
                s = armadurasCompradas;
                break;
            case TipoDeParteCamelo.ESPECIAL:
                s = especiaisComprados;
                break;
        }
        return s;
    }

    public virtual string GetParteCod(TipoDeParteCamelo _tipo)
    {
        string s = null;
        switch (_tipo)
        {
            case TipoDeParteCamelo.ARMA:
                s = arma.cod;
                break;
            case TipoDeParteCamelo.ARMADURA:
                s = armadura.cod;
                break;
            case TipoDeParteCamelo.ESPECIAL:
                s = especial.cod;
                break;
        }
        return s;
    }

    public virtual GameObject GetPartePrefab(TipoDeParteCamelo _tipo)
    {
        GameObject go = null;
        switch (_tipo)
        {
            case TipoDeParteCamelo.ARMA:
                go = arma.gameObject;
                break;
            case TipoDeParteCamelo.ARMADURA:
                go = armadura.gameObject;
                break;
            case TipoDeParteCamelo.ESPECIAL:
                go = especial.gameObject;
                break;
        }
        return go;
    }

    public virtual int GetNivel()
    {
        return nivel;
    }

    public virtual int GetExperiencia()
    {
        return experiencia;
    }

    public virtual void AddExperiencia(int vl)
    {
        experiencia += vl;
    }

    public virtual void SubirNivel()
    {
        nivel++;
    }
}

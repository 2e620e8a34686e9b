using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Player's mount: level, experience, equipped parts and the purchased-code strings; one shared
/// instance is kept in a static field.
/// </summary>
[Serializable]
public class CameloBlindado
{
    private int nivel;
    private int experiencia;
    private string armasCompradas;
    private string armadurasCompradas;
    private string especiaisComprados;
    private ArmaCamelo arma;
    private ArmaduraCamelo armadura;
    private EspecialCamelo especial;
    /// <summary>
    /// Shared instance returned by GetCameloBlindado; null until GetPadrao or SetCameloBlindado
    /// runs.
    /// </summary>
    [NonSerialized] private static CameloBlindado cameloBlindado;
    private int distanciaCorrida;

    /// <summary>
    /// Argument order differs from field order: _aa is armour bought, _ad weapon bought, _ea
    /// specials bought, _ap weapon equipped, _au armour equipped, _ep special equipped.
    /// </summary>
    public CameloBlindado(string _aa, string _ad, string _ea, string _ap, string _au, string _ep, int _n, int _exp)
    {
        CameloBlindado cameloBlindado = this;
        armadurasCompradas = _aa;
        armasCompradas = _ad;
        especiaisComprados = _ea;
        nivel = _n;
        experiencia = _exp;
        // DefinePartes takes (weapon, armour, special), so _au and _ap are swapped here to match.
        cameloBlindado.DefinePartes(_au, _ap, _ep);
    }

    public virtual void SetDistanciaCorrida(int _d)
    {
        distanciaCorrida = _d;
    }

    /// <summary>
    /// Returns the distance and resets it, so a run's distance is read only once.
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
        // Default mount: level 1, 0 experience, each bought list holds only the starter code that
        // is also equipped.
        cameloBlindado = new CameloBlindado("ARC000", "AC000", "EC000", "ARC000", "AC000", "EC000", 1, 0);
        return cameloBlindado;
    }

    /// <summary>
    /// Also tops experience up to the amount required for the current level, so a loaded save never
    /// sits below its level's threshold.
    /// </summary>
    public static void SetCameloBlindado(CameloBlindado _cb)
    {
        cameloBlindado = _cb;
        if (cameloBlindado.GetExperiencia() < ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel()))
        {
            int vl = ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel()) - cameloBlindado.GetExperiencia();
            cameloBlindado.AddExperiencia(vl);
        }
    }

    /// <summary>
    /// Reloads equipped parts by their codes; arma, armadura and especial must already be set or
    /// this throws.
    /// </summary>
    public virtual void RecarregarPartes()
    {
        CameloBlindado cameloBlindado = this;
        cameloBlindado.DefinePartes(arma.cod, armadura.cod, especial.cod);
    }

    /// <summary>
    /// Scans every asset under Resources/PartesCamelo and matches by code. A slot with no matching
    /// prefab keeps its old value; a match of the wrong component type sets the slot to null.
    /// </summary>
    private void DefinePartes(string _codArma, string _codArmadura, string _codEspecial)
    {
        object[] a = Resources.LoadAll("PartesCamelo");
        for (int i = 0; i < a.Length; i++)
        {
            if (RuntimeServices.EqualityOperator(a[i].GetType(), typeof(GameObject)))
            {
                object o = a[i];
                object go = ((o is GameObject) ? ((GameObject)o) : null);
                ParteCamelo p = ((ParteCamelo)((GameObject)go).GetComponent(typeof(ParteCamelo)));
                // The else-if chain means a prefab fills at most one slot, checked weapon first,
                // so codes shared between slot types only reach the earliest slot.
                if (_codArma == p.cod)
                    arma = ((p is ArmaCamelo) ? ((ArmaCamelo)p) : ((ArmaCamelo)null));
                else if (_codArmadura == p.cod)
                    armadura = ((p is ArmaduraCamelo) ? ((ArmaduraCamelo)p) : ((ArmaduraCamelo)null));
                else if (_codEspecial == p.cod)
                    especial = ((p is EspecialCamelo) ? ((EspecialCamelo)p) : ((EspecialCamelo)null));
            }
        }
    }

    /// <summary>
    /// Compares the exact runtime type, so subclasses of the three part types are ignored.
    /// </summary>
    public virtual void SetParteCamelo(ParteCamelo _parte)
    {
        Type t = _parte.GetType();
        if (RuntimeServices.EqualityOperator(t, typeof(ArmaCamelo)))
            arma = ((_parte is ArmaCamelo) ? ((ArmaCamelo)_parte) : ((ArmaCamelo)null));
        else if (RuntimeServices.EqualityOperator(t, typeof(ArmaduraCamelo)))
            armadura = ((_parte is ArmaduraCamelo) ? ((ArmaduraCamelo)_parte) : ((ArmaduraCamelo)null));
        else if (RuntimeServices.EqualityOperator(t, typeof(EspecialCamelo)))
            especial = ((_parte is EspecialCamelo) ? ((EspecialCamelo)_parte) : ((EspecialCamelo)null));
    }

    /// <summary>
    /// Codes are appended with no separator, e.g. "AC000" + "AC001" gives "AC000AC001"; readers
    /// must split by code length. Duplicates are not checked.
    /// </summary>
    public virtual void AddParteComprada(ParteCamelo _parte)
    {
        Type t = _parte.GetType();
        if (RuntimeServices.EqualityOperator(t, typeof(ArmaCamelo)))
            armasCompradas = RuntimeServices.op_Addition(armasCompradas, _parte.cod);
        else if (RuntimeServices.EqualityOperator(t, typeof(ArmaduraCamelo)))
            armadurasCompradas = RuntimeServices.op_Addition(armadurasCompradas, _parte.cod);
        else if (RuntimeServices.EqualityOperator(t, typeof(EspecialCamelo)))
            especiaisComprados = RuntimeServices.op_Addition(especiaisComprados, _parte.cod);
    }

    /// <summary>
    /// Returns null for a type outside the three cases.
    /// </summary>
    public virtual string GetPartesCompradas(TipoDeParteCamelo _tipo)
    {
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

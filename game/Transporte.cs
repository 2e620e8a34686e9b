/*
 * Describes a vehicle and can build one from the XML/transportes text resource.
 * GetTransportePorCodigo scans the XML for a Transporte element whose codigo attribute matches and
 * copies its attributes into a new instance. It returns null when nothing matches or the resource
 * is missing. GetQualario builds a free, non-customizable instance with an empty code and prefab
 * and a fixed controller class name.
 */
using System;
using System.IO;
using System.Xml;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Transporte
{
    public bool customizavel;

    public string controlador;

    public int preco;

    public string codigo;

    public string prefab;

    public GameObject instanciaLoja;

    public int yLoja;

    public float yPosLoja;

    public string labelAnalytics;

    public virtual void SetClasseControlador(string nomeDaClasse)
    {
        controlador = nomeDaClasse;
    }

    public virtual string GetNomeClasseControlador()
    {
        return controlador;
    }

    public static Transporte GetTransportePorCodigo(string codigo)
    {
        Transporte retorno = null;
        TextAsset xmlFile = Resources.Load("XML/transportes") as TextAsset;
        if (xmlFile != null)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(xmlFile.text));
            // No external entities or DTDs are resolved while reading the embedded text.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                // The first matching element wins; later elements with the same code are never
                // read because of the break.
                if (reader.Name == "Transporte" && reader.GetAttribute("codigo") == codigo)
                {
                    retorno = new Transporte();
                    retorno.codigo = reader.GetAttribute("codigo");
                    retorno.preco = UnityBuiltins.parseInt(reader.GetAttribute("preco"));
                    // bool.Parse throws if the attribute is missing or not "true" or "false" in
                    // some casing, e.g. "yes" fails.
                    retorno.customizavel = bool.Parse(reader.GetAttribute("customizavel"));
                    // The prefix places the path under the Transportes resources folder, e.g.
                    // "bike" becomes "Transportes/bike".
                    retorno.prefab = "Transportes/" + reader.GetAttribute("prefab");
                    retorno.SetClasseControlador(reader.GetAttribute("controlador"));
                    retorno.yLoja = UnityBuiltins.parseInt(reader.GetAttribute("yloja"));
                    retorno.labelAnalytics = reader.GetAttribute("labelAnalytics");
                    // yPosLoja and instanciaLoja are not filled from the XML and keep their
                    // defaults.
                    break;
                }
            }
        }
        else Builtins.print("lista de transportes nao disponivel");
        return retorno;
    }

    public static Transporte GetQualario()
    {
        Transporte retorno = new Transporte();
        retorno.preco = 0;
        retorno.prefab = string.Empty;
        retorno.codigo = string.Empty;
        retorno.customizavel = false;
        retorno.controlador = "QualarioController";
        return retorno;
    }
}

/*
 * Forwards in-app purchase requests to static methods of a Java plugin class, which is created on
 * first use and cached. Iniciar must run first because it records the name of the receiving game
 * object. Consumir later looks that object up and sends it a Consumiu message directly, without
 * going through Java.
 */
using System;
using UnityEngine;

[Serializable]
public class OuyaIAP : MonoBehaviour
{
    [NonSerialized] private static string nomeGameObject;
    [NonSerialized] private static AndroidJavaClass classeAndroid;

    private static AndroidJavaClass GetClasseAndroid()
    {
        if (classeAndroid == null)
            classeAndroid =
                new AndroidJavaClass("com.RenraniaInteractive.UnityOuyaPlugin.UnityNativeActivityOverride");
        return classeAndroid;
    }

    public static void Iniciar(string nomeGO)
    {
        nomeGameObject = nomeGO;
        GetClasseAndroid().CallStatic("IniciarIAP", nomeGO);
    }

    /// <summary>
    /// The codes string is passed through unchanged, so its format is up to the Java side.
    /// </summary>
    public static void GetProdutosDisponiveis(string codigos)
    {
        GetClasseAndroid().CallStatic("GetProdutosDisponiveis", codigos);
    }

    public static void Comprar(string codigo)
    {
        GetClasseAndroid().CallStatic("ComprarProduto", codigo);
    }

    public static void Consumir()
    {
        GameObject.Find(nomeGameObject).SendMessage("Consumiu", "ok");
    }

    public static void GetProdutosComprados()
    {
        GetClasseAndroid().CallStatic("resgatarCompras");
    }

    public virtual void Main()
    {
    }
}

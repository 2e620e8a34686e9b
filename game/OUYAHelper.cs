/*
 * Opens a web address by calling a static method of a Java plugin class. That class is created on
 * first use and cached in a static field for later calls.
 */
using System;
using UnityEngine;

[Serializable]
public class OUYAHelper : MonoBehaviour
{
    [NonSerialized] private static AndroidJavaClass classeAndroid;

    public static AndroidJavaClass GetClasseAndroid()
    {
        if (classeAndroid == null)
            classeAndroid =
                new AndroidJavaClass("com.RenraniaInteractive.UnityOuyaPlugin.UnityNativeActivityOverride");
        return classeAndroid;
    }

    public static void AbrirURL(string endereco)
    {
        GetClasseAndroid().CallStatic("AbrirURL", endereco);
    }

    public virtual void Main()
    {
    }
}

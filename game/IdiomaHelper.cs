/*
 * Asks a native Android plugin for the device language, passing this object's name; AlterarIdioma
 * takes a language code. Only "pt" switches the options and texts to Portuguese, and any other
 * code leaves them unchanged. In every case the helper destroys itself.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IdiomaHelper : MonoBehaviour
{
    public virtual void Start()
    {
        new AndroidJavaClass("com.RenraniaInteractive.UnityLanguagePlugin.Idioma").CallStatic("GetIdioma", gameObject.name);
    }

    public virtual void AlterarIdioma(string idioma)
    {
        if (idioma == "pt")
        {
            Opcoes.GetOpcoes().SetIdioma(Idioma.PORTUGUESE);
            Textos.TrocarIdioma(Opcoes.GetOpcoes().GetIdioma());
        }
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}

/*
 * Holds the player's settings as one shared instance. Unless SetOpcoes supplied one earlier, the
 * first GetOpcoes call creates it with defaults: vibration, audio and tips on, English, economy
 * and social off. Several setters act on the engine at once. Audio sets the listener volume and
 * pause, economy mode sets the frame rate on mobile players, and turning vibration on vibrates the
 * device. The EmInt getters turn each flag into 0 or 1.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Opcoes
{
    [NonSerialized]
    private static Opcoes opcoes;

    private bool vibrar;

    private bool audio;

    private Idioma idioma;

    private bool dicas;

    private bool modoEconomico;

    private bool social;

    public Opcoes(bool _vibrar, bool _audio, Idioma _idioma, bool _dicas, bool _modoEconomico, bool _social)
    {
        // Assigned directly rather than through SetVibrar, so building an instance never vibrates;
        // the other setters do run and apply audio and frame rate immediately.
        vibrar = _vibrar;
        SetAudio(_audio);
        SetIdioma(_idioma);
        SetDicas(_dicas);
        SetModoEconomico(_modoEconomico);
        SetSocial(_social);
    }

    public static Opcoes GetOpcoes()
    {
        if (opcoes == null) opcoes = new Opcoes(true, true, Idioma.ENGLISH, true, false, false);
        return opcoes;
    }

    public static void SetOpcoes(Opcoes o)
    {
        opcoes = o;
    }

    public virtual void SetModoEconomico(bool vl)
    {
        modoEconomico = vl;
        // On any other platform only the flag changes and the frame rate is left as it was.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
        {
            if (modoEconomico) Application.targetFrameRate = 30;
            else Application.targetFrameRate = 60;
        }
    }

    public virtual void SetVibrar(bool vl)
    {
        vibrar = vl;
        // Vibrates once every time this is set to true, even if it already was.
        if (vibrar) Handheld.Vibrate();
    }

    public virtual void SetAudio(bool vl)
    {
        audio = vl;
        AudioListener.volume = Utilidades.BooleanToInt(vl);
        // Pausing the listener also halts audio sources while audio is off; turning audio back on
        // unpauses them.
        if (!vl) AudioListener.pause = true;
        else AudioListener.pause = false;
    }

    public virtual void SetIdioma(Idioma vl)
    {
        idioma = vl;
    }

    public virtual void SetDicas(bool vl)
    {
        dicas = vl;
    }

    public virtual void SetSocial(bool vl)
    {
        social = vl;
    }

    public virtual int GetAudioEmInt()
    {
        return (!audio ? 0 : 1);
    }

    public virtual bool GetAudio()
    {
        return audio;
    }

    public virtual int GetDicasEmInt()
    {
        return (!dicas ? 0 : 1);
    }

    public virtual bool GetDicas()
    {
        return dicas;
    }

    public virtual int GetVibrarEmInt()
    {
        return (!vibrar ? 0 : 1);
    }

    public virtual bool GetVibrar()
    {
        return vibrar;
    }

    public virtual int GetModoEconomicoEmInt()
    {
        return (!modoEconomico ? 0 : 1);
    }

    public virtual bool GetModoEconomico()
    {
        return modoEconomico;
    }

    public virtual Idioma GetIdioma()
    {
        return idioma;
    }

    public virtual int GetSocialEmInt()
    {
        return (!social ? 0 : 1);
    }

    public virtual bool GetSocial()
    {
        return social;
    }
}

/*
 * Plays the character's voice lines through the AudioSource on the same GameObject, picking a
 * random clip from the array that matches a TipoDeFalaQualario value. The last instance to run
 * Awake is stored in a static field, so static helpers such as Rimar and Falando reach it without
 * a reference. Falar starts a line only when nothing is playing, while FalarImediatamente and
 * FalarImediatamenteSomEspecifico stop the current clip first. Every request ends in ExecutarSom
 * or ExecutarSomEspecifico, which share the one AudioSource, its clip and its volume.
 */
using UnityEngine;
using System;

[Serializable]
public class FalasQualario : MonoBehaviour
{
	/// <summary>
	/// Each array is assigned in the Inspector and must hold at least one clip before its line type
	/// is requested, since SorteiaFala indexes it directly.
	/// </summary>
	public AudioClip[] passouPerto;
	public AudioClip[] morrer;
	public AudioClip[] morrendo;
	public AudioClip[] bater;
    public AudioClip[] rimas;
	public AudioClip[] rimasCamelo;
	public AudioClip[] pular;
	public AudioClip[] pegandoMoedas;
    public AudioClip[] reviver;
	public AudioClip[] rimarTapete;
	public AudioClip[] rimarLatifas;
	public AudioClip[] rimarEsmeraldas;
	public AudioClip[] rimarKibeTunado;
	public AudioClip[] rimarCameloBlindado;
	public AudioClip[] rimarSkateVoador;
	public AudioClip[] rimarNaveMamilos;
	public AudioClip[] rimarChegandoDeserto;
	public AudioClip[] respostasHater;
	public AudioClip[] rimarChegandoCaverna;
	public AudioClip[] rimarTempestadeDeAreia;
	public AudioClip[] rimarChegandoNasRuinas;
	public AudioClip[] rimarDragao;
	public AudioClip[] zoarTroll;

    /// <summary>
    /// Shared instance set by Awake; it stays null until an instance has woken, and a later Awake
    /// replaces it.
    /// </summary>
    [NonSerialized]
    static FalasQualario falasQualario;

    public static FalasQualario GetInstance()
    {
        return falasQualario;
    }

    /// <summary>
    /// Reads the shared instance without a check, so Awake must have run first.
    /// </summary>
    public static bool Falando()
    {
        return falasQualario.gameObject.GetComponent<AudioSource>().isPlaying;
    }

    public void Awake()
    {
        falasQualario = this;
    }

    public void FalarImediatamenteSomEspecifico(AudioClip som)
    {
        ExecutarSomEspecifico(som);
    }

    public void FalarImediatamente(TipoDeFalaQualario tipoFala)
    {
        ExecutarSom(tipoFala, 1);
    }

    public void Falar(TipoDeFalaQualario tipoFala)
    {
        Falar(tipoFala, 1);
    }

    /// <summary>
    /// A request made while a line is playing is dropped, not queued.
    /// </summary>
    public void Falar(TipoDeFalaQualario tipoFala, float volume)
    {
        if (!GetComponent<AudioSource>().isPlaying) ExecutarSom(tipoFala, volume);
    }

    public static void Rimar()
    {
        if (falasQualario)
        {
            // Random.Range with integers excludes the upper bound, so this is 0 or 1 and a
            // vehicle-specific rhyme is tried about half the time.
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                // Compares exact runtime types, so a subclass of one of these controllers does not
                // match and falls through to the generic rhyme.
                if (PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetPlayerController().GetType() == typeof(CameloBlindadoController))
                {
                    falasQualario.Falar(TipoDeFalaQualario.RIMAR_CAMELO_BLINDADO);
                    return;
                }
                else if (PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetPlayerController().GetType() == typeof(KibeTunadoController))
                {
                    falasQualario.Falar(TipoDeFalaQualario.RIMAR_KIBE_TUNADO);
                    return;
                }
                else if (PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetPlayerController().GetType() == typeof(TapeteVoadorController))
                {
                    falasQualario.Falar(TipoDeFalaQualario.RIMAR_TAPETE);
                    return;
                }
                else if (PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetPlayerController().GetType() == typeof(SkateVoadorController))
                {
                    falasQualario.Falar(TipoDeFalaQualario.RIMAR_SKATE_VOADOR);
                    return;
                }
                else if (PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetPlayerController().GetType() == typeof(NaveMamilosController))
                {
					falasQualario.Falar(TipoDeFalaQualario.RIMAR_NAVE_MAMILOS);
                    return;
                }
				else if(PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetPlayerController().GetType() == typeof(DragaoController))
				{
					falasQualario.Falar(TipoDeFalaQualario.RIMAR_DRAGAO);
				    return;
				}
            }
			// Reached both when the coin toss gives 0 and when the controller is none of the
			// listed types.
			falasQualario.Falar(TipoDeFalaQualario.RIMAR);
        }
    }


    /// <summary>
    /// Volume is not set here, so this clip plays at whatever volume the last ExecutarSom call left
    /// on the source.
    /// </summary>
    public void ExecutarSomEspecifico(AudioClip som)
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = som;
        GetComponent<AudioSource>().Play();
    }

    public void ExecutarSom(TipoDeFalaQualario tipoFala, float volume)
    {
        // Stopping first lets the new clip replace one already playing; Falar has already returned
        // if interruption is not wanted.
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().volume = volume;
        AudioClip som = null;

        switch (tipoFala)
        {
            case TipoDeFalaQualario.PULAR:
                som = SorteiaFala(pular);
                break;
            case TipoDeFalaQualario.RIMAR:
                som = SorteiaFala(rimas);
                break;
            case TipoDeFalaQualario.RIMAR_CAMELO:
                som = SorteiaFala(rimasCamelo);
                break;
            case TipoDeFalaQualario.PASSAR_PERTO_OBSTACULO:
                som = SorteiaFala(passouPerto);
                break;
            case TipoDeFalaQualario.BATER:
                som = SorteiaFala(bater);
                break;
            case TipoDeFalaQualario.PEGANDO_MOEDAS:
                som = SorteiaFala(pegandoMoedas);
                break;
            case TipoDeFalaQualario.REVIVER:
                som = SorteiaFala(reviver);
                break;
            case TipoDeFalaQualario.MORRENDO:
                som = SorteiaFala(morrendo);
                break;
            case TipoDeFalaQualario.MORRER:
                som = SorteiaFala(morrer);
                break;
			case TipoDeFalaQualario.RIMAR_TAPETE:
                som = SorteiaFala(rimarTapete);
                break;
			case TipoDeFalaQualario.RIMAR_LATIFAS:
                som = SorteiaFala(rimarLatifas);
                break;
			case TipoDeFalaQualario.RIMAR_ESMERALDAS:
                som = SorteiaFala(rimarEsmeraldas);
                break;
			case TipoDeFalaQualario.RIMAR_KIBE_TUNADO:
                som = SorteiaFala(rimarKibeTunado);
                break;
			case TipoDeFalaQualario.RIMAR_CAMELO_BLINDADO:
                som = SorteiaFala(rimarCameloBlindado);
                break;
			case TipoDeFalaQualario.RIMAR_SKATE_VOADOR:
                som = SorteiaFala(rimarSkateVoador);
                break;
			case TipoDeFalaQualario.RIMAR_NAVE_MAMILOS:
                som = SorteiaFala(rimarNaveMamilos);
                break;
			case TipoDeFalaQualario.RIMAR_CHEGANDO_DESERTO:
                som = SorteiaFala(rimarChegandoDeserto);
                break;
			case TipoDeFalaQualario.RESPONDER_HATER:
                som = SorteiaFala(respostasHater);
                break;
			case TipoDeFalaQualario.RIMAR_CHEGANDO_CAVERNA:
                som = SorteiaFala(rimarChegandoCaverna);
                break;
			case TipoDeFalaQualario.RIMAR_TEMPESTADE_DE_AREIA:
                som = SorteiaFala(rimarTempestadeDeAreia);
                break;
			case TipoDeFalaQualario.RIMAR_CHEGANDO_RUINAS:
                som = SorteiaFala(rimarChegandoNasRuinas);
                break;
			case TipoDeFalaQualario.RIMAR_DRAGAO:
                som = SorteiaFala(rimarDragao);
                break;
			case TipoDeFalaQualario.ZOAR_TROLL:
                som = SorteiaFala(zoarTroll);
                break;
        }

        GetComponent<AudioSource>().clip = som;
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The index runs from 0 to Length - 1 because the integer upper bound is excluded; for three
    /// clips it picks 0, 1 or 2. An empty array collapses the range to 0 and the indexing throws.
    /// </summary>
    private AudioClip SorteiaFala(AudioClip[] falas)
    {
        return falas[UnityEngine.Random.Range(0, falas.Length)];
    }

}

using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The rewarded video (Unity Ads) that revives the player. PlayerHUD offers it on death, revives
/// when GetResultado is CONCLUIDO and calls Aguardar once revived.
/// </summary>
[System.Serializable]
public class RewardedAdsManager
{
	private const string PLACEMENT = "rewardedVideo";

	[System.NonSerialized]
	private static UnityAdsRewardedResult resultado = UnityAdsRewardedResult.INATIVO;

	[System.NonSerialized]
	private static float ultimaPosXQueCompletouVideo;

	public static bool TemVideo()
	{
		return Advertisement.IsReady(PLACEMENT);
	}

	/// <summary>
	/// ASSISTINDO while the video shows; then CONCLUIDO when watched to the end, EVITADO when
	/// skipped, FALHOU when it could not show.
	/// </summary>
	public static void MostrarVideo()
	{
		resultado = UnityAdsRewardedResult.ASSISTINDO;
		ShowOptions opcoes = new ShowOptions();
		opcoes.resultCallback = ResultadoDoVideo;
		Advertisement.Show(PLACEMENT, opcoes);
	}

	private static void ResultadoDoVideo(ShowResult r)
	{
		if (r == ShowResult.Finished) resultado = UnityAdsRewardedResult.CONCLUIDO;
		else if (r == ShowResult.Skipped) resultado = UnityAdsRewardedResult.EVITADO;
		else resultado = UnityAdsRewardedResult.FALHOU;
	}

	public static UnityAdsRewardedResult GetResultado()
	{
		return resultado;
	}

	/// <summary>
	/// The reward was given: wait for the next video.
	/// </summary>
	public static void Aguardar()
	{
		resultado = UnityAdsRewardedResult.AGUARDANDO;
	}

	public static float GetUltimaPosXQueCompletouVideo()
	{
		return ultimaPosXQueCompletouVideo;
	}

	public static void SetUltimaPosXQueCompletouVideo(float x)
	{
		ultimaPosXQueCompletouVideo = x;
	}
}

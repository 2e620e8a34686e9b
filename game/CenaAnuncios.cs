using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Scene "Anuncios", between the end-of-run screen and scene "Jogo": shows an interstitial through
/// Anuncios, unless the ads were removed, and loads "Jogo" again once it has closed. A retry set by
/// TelaDePontos (GameManager.SetTentarDeNovo) starts the run there at once.
/// </summary>
[System.Serializable]
public class CenaAnuncios : MonoBehaviour
{
	/// <summary>
	/// Seconds to wait for the interstitial to load; with none by then the game goes on without it.
	/// </summary>
	public float tempoDeEspera = 3;

	public virtual IEnumerator Start()
	{
		// The helper comes from the first scene and keeps itself; on OUYA it is gone.
		if(Anuncios.TemHelper() && !Anuncios.RemoveuAds())
		{
			Anuncios.SolicitarBanner();

			float esperou = 0;
			while(!Anuncios.TemBannerDisponivel() && esperou < tempoDeEspera)
			{
				esperou += Time.deltaTime;
				yield return null;
			}

			if(Anuncios.MostrarBanner())
			{
				// Anuncios clears the flag half a second after the interstitial closes.
				while(Anuncios.TemBannerDisponivel())
					yield return null;
			}
		}

		SceneManager.LoadScene("Jogo");
	}
}

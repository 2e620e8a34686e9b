using UnityEngine;
using System.Collections;

/// <summary>
/// A trigger on the track, collected once when the player enters it, by tipoDoItem: coins, gems and
/// latifas are counted by PlayerStatus, TRANSPORTE puts the player on a ride and IMA starts the
/// magnet. Collecting hides filho and brilho; OnEnable shows them again for a reused item.
/// </summary>
[System.Serializable]
public class ItemColetavel : MonoBehaviour
{
	public TipoItem tipoDoItem;

	// aparência do item e seu brilho, escondidos ao ser coletado
	public GameObject filho;
	public GameObject brilho;

	// segundos que o ímã atrai as moedas
	public float tempoDoIma = 10;

	protected PlayerStatus playerStatus;
	protected bool coletado;

	public virtual void Awake()
	{
		GameObject jogador = GameObject.FindWithTag("Player");
		if (jogador)
			playerStatus = (PlayerStatus)jogador.GetComponent(typeof(PlayerStatus));
	}

	public virtual void OnEnable()
	{
		coletado = false;
		if (filho) filho.SetActive(true);
		if (brilho) brilho.SetActive(true);
	}

	/// <summary>
	/// A latifa that goes away without being taken breaks the row of latifas.
	/// </summary>
	public virtual void OnDisable()
	{
		if (tipoDoItem == TipoItem.LATIFA && !coletado)
			Latifa.PerdeuLatifa();
	}

	public virtual IEnumerator OnTriggerEnter(Collider c)
	{
		if (c.gameObject.tag != "Player" || coletado)
			yield break;
		if (!playerStatus)
			playerStatus = (PlayerStatus)c.gameObject.GetComponent(typeof(PlayerStatus));
		// Nothing is taken while the player is dying or being revived.
		if (!playerStatus || playerStatus.Morrendo() || playerStatus.Revivendo())
			yield break;

		coletado = true;
		AudioSource som = GetComponent<AudioSource>();
		if (som) som.Play();
		if (filho) filho.SetActive(false);
		if (brilho) brilho.SetActive(false);

		Coletar();

		// Waits for the clip to end before deactivating, because deactivating would cut it off.
		if (som && som.clip)
			yield return new WaitForSeconds(som.clip.length);
		gameObject.SetActive(false);
	}

	protected virtual void Coletar()
	{
		switch (tipoDoItem)
		{
			case TipoItem.MOEDA:
				playerStatus.AddMoeda();
				break;
			case TipoItem.ESMERALDA:
				playerStatus.AddEsmeralda();
				break;
			case TipoItem.LATIFA:
				playerStatus.AddLatifa();
				Latifa.AddLatifaSeguida();
				break;
			case TipoItem.TRANSPORTE:
				// The box gives the ride chosen in the shop; with none chosen (on foot), the camel.
				Transporte transporte = PlayerInfo.GetPlayerInfo().GetTransportePadrao();
				if (transporte.controlador == Transporte.GetQualario().controlador)
					playerStatus.SetPlayerController(typeof(CameloController), true);
				else
					playerStatus.SetPlayerController(transporte.controlador, true);
				break;
			case TipoItem.IMA:
				IniciarIma();
				break;
		}
	}

	/// <summary>
	/// The magnet is a trigger sphere riding on the player; a magnet still running stops first.
	/// </summary>
	protected virtual void IniciarIma()
	{
		Ima anterior = (Ima)FindObjectOfType(typeof(Ima));
		if (anterior)
			anterior.StartCoroutine(anterior.PararDeAtrairEDestruir());

		GameObject objetoIma = new GameObject("Ima");
		objetoIma.transform.parent = playerStatus.transform;
		objetoIma.transform.localPosition = Vector3.zero;
		SphereCollider esfera = (SphereCollider)objetoIma.AddComponent(typeof(SphereCollider));
		esfera.isTrigger = true;
		Ima ima = (Ima)objetoIma.AddComponent(typeof(Ima));
		ima.Iniciar(tempoDoIma, playerStatus.gameObject, objetoIma);
		playerStatus.SetTemIma(true);
	}
}

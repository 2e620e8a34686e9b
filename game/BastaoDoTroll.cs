/*
 * Hitbox for a Troll's club. The collider is enabled for a swing, and the first Player it touches
 * gets PlayerStatus.Colidiu, an impact effect and a random hit sound.
 */
using UnityEngine;

[System.Serializable]
public class BastaoDoTroll : MonoBehaviour
{

	public Collider cc;
	public GameObject particulasGolpe;
	public AudioClip[] sonsDaPaulada;
	
	public AudioSource audioS;
	
	private Troll troll;
	
	public virtual void SetTroll (Troll t)
	{
		troll = t;
	}
	
	public virtual void AtivarCollider ()
	{
		cc.enabled = true;
	}
	
	public virtual void DesativarCollider ()
	{
		cc.enabled = false;
	}
	
	private Transform jogador;
	private GameObject particulas;
	
	public virtual void OnTriggerEnter (Collider c)
	{
		if (c.gameObject.tag.Equals("Player"))
		{
			jogador = c.gameObject.transform;
			StartCoroutine(c.gameObject.GetComponent<PlayerStatus>().Colidiu(gameObject));
			// Turning the collider off here limits each swing to one hit until AtivarCollider runs
			// again.
			cc.enabled = false;
			
			if (particulasGolpe)
				particulas = (GameObject)Instantiate(particulasGolpe, c.gameObject.transform.position, Quaternion.identity);
			
			if (troll)
			{
				StartCoroutine(troll.AcertouGolpe());
				audioS.clip = sonsDaPaulada[Random.Range(0, sonsDaPaulada.Length)];
				audioS.Play();
			}
		}
	}
	
	public virtual void Update ()
	{
		// Keeps the spawned effect on the player. Once the effect is destroyed, this check fails
		// and the following stops.
		if (particulas)
			particulas.transform.position = jogador.position;
	}
}

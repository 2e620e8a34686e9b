using UnityEngine;
using System.Collections;

[System.Serializable]
public class Projetil : MonoBehaviour {
	// tempo que o projetil permanecera ativo antes de ser desativado
	public int tempoDeVida = 5;
	public int dano = 1;
	private Vector3 posicaoAnterior;

	// efeito de impacto
	public ParticleEmitter particulasHit;

	/// <summary>
	/// The hit emitter is unparented so it stays where the shot hit after the projectile moves or
	/// is deactivated. Because it is no longer a child, OnDestroy destroys it separately.
	/// </summary>
	public virtual void Start () {
		/* 
		 * desseta do seu pai a ParticleBala
		 */
		if(particulasHit)particulasHit.transform.parent = null;
	}

	public float velocidade = 70;
	private bool acordou;

	public virtual void OnEnable () {
		// The first enable only sets acordou. The lifetime timer runs only on later re-enables, so
		// a projectile active from the start never expires by time.
		if(acordou) StartCoroutine(Inicializar());
		else acordou = true;

		// visualiza a particula de hit
		if(particulasHit) particulasHit.gameObject.SetActive(true);
	}

	public virtual IEnumerator Inicializar () {
		posicaoAnterior = transform.position;
		// tempo de vida do projetil
		yield return new WaitForSeconds (tempoDeVida);
		// desativa o projetil atraves do seu tempo de vida
		this.gameObject.SetActive(false);
	}

	public virtual void OnTriggerEnter(Collider c)
	{
		GameObject go = null;
		if(c.gameObject.tag == "Obstaculo") go = c.gameObject;
		// verifica se o gameobject atingido é filho de um com tag obstaculo
		else if(c.gameObject.transform.parent && c.gameObject.transform.parent.gameObject.tag == "Obstaculo") go = c.gameObject.transform.parent.gameObject;

		if(go)Colidir(go);
	}

	public virtual void Update () {
		// movimenta em linha reta-
		transform.position = new Vector3(transform.position.x + (velocidade*Time.deltaTime), transform.position.y, transform.position.z);

		RaycastHit hit = new RaycastHit();
		// The ray is cast back from the new position to the previous one, catching obstacles
		// skipped within one frame. Vector2.Distance ignores z, which matches a move along x.
		if(Physics.Raycast(transform.position, posicaoAnterior - transform.position, out hit, Vector2.Distance (transform.position, posicaoAnterior))){
			GameObject go = null;
			if(hit.collider.gameObject.tag == "Obstaculo") go = hit.collider.gameObject;
			// verifica se o gameobject atingido é filho de um com tag obstaculo
			else if(hit.collider.gameObject.transform.parent && hit.collider.gameObject.transform.parent.gameObject.tag == "Obstaculo") go = hit.collider.gameObject.transform.parent.gameObject;
			if(go) Colidir(go);
		}
	}

	public virtual void Colidir(GameObject alvo){
		// An object tagged Obstaculo that has no Obstaculo component is destroyed outright.
		Obstaculo obstaculo = (Obstaculo) alvo.GetComponent(typeof(Obstaculo));
		if(obstaculo) obstaculo.AddDano(dano);
		else Destroy(alvo);

		if(particulasHit){
			// permite que o sistema de particulas de hit apareça e emita o efeito
			particulasHit.transform.position = transform.position;
			particulasHit.Emit();

			AudioSource audio = particulasHit.GetComponent(typeof(AudioSource)) as AudioSource;
			if(audio) audio.Play();
		}

		// desativa o projetil
		this.gameObject.SetActive(false);
	}

	public virtual void LateUpdate () {
		// armazena a posição do projetil antes de se movimentar, para gerar o raycast para frente de sua nova posição
		posicaoAnterior = transform.position;
	}

	/// <summary>
	/// Leaving the camera's view ends the shot early.
	/// </summary>
	public virtual void OnBecameInvisible() {
		this.gameObject.SetActive(false);

		// visualiza a particula de hit
		if(particulasHit) particulasHit.gameObject.SetActive(true);
	}

	public virtual void OnDestroy () {
		if(particulasHit) Destroy(particulasHit.gameObject);
	}

}

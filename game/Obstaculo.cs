using UnityEngine;
using System.Collections;

/// <summary>
/// An obstacle of the track (tag "Obstaculo"). A compound obstacle is a parent tagged "Obstaculo"
/// whose pieces are tagged too; a hit on a piece is remembered as a hit on the whole, so its other
/// pieces do not cost a second hit. Shots wear down its resistencia and then destroy it.
/// </summary>
[System.Serializable]
public class Obstaculo : MonoBehaviour
{
	// obstáculo baixo: quem cai por cima passa por ele em vez de bater
	public bool podeSubir;

	// dano que o obstáculo aguenta antes de ser destruído
	public int resistencia = 1;

	// segundos entre o golpe que o destrói e sua desativação
	public float tempoParaDesativar = 0.5f;

	private int dano;
	private bool destruido;

	[System.NonSerialized]
	private static GameObject ultimoObstaculoColidido;

	public static GameObject GetUltimoObstaculoColidido()
	{
		return ultimoObstaculoColidido;
	}

	public virtual bool PodeSubir()
	{
		return podeSubir;
	}

	public virtual void Colidiu()
	{
		Transform pai = transform.parent;
		if (pai && pai.gameObject.tag == "Obstaculo")
			ultimoObstaculoColidido = pai.gameObject;
		else
			ultimoObstaculoColidido = gameObject;
	}

	public virtual void AddDano(int d)
	{
		dano += d;
		if (dano >= resistencia)
			StartCoroutine(Destruir());
	}

	/// <summary>
	/// The collider goes at once, so nothing hits it again; the effects play and it is deactivated.
	/// </summary>
	public virtual IEnumerator Destruir()
	{
		if (destruido)
			yield break;
		destruido = true;

		Collider col = GetComponent<Collider>();
		if (col)
			col.enabled = false;
		ParticleEmitter particulas = GetComponent<ParticleEmitter>();
		if (particulas)
			particulas.Emit();
		AudioSource som = GetComponent<AudioSource>();
		if (som)
			som.Play();

		yield return new WaitForSeconds(tempoParaDesativar);
		Desativar();
	}

	/// <summary>
	/// Takes the obstacle off the track, whole again for when it is placed anew.
	/// </summary>
	public virtual void Desativar()
	{
		dano = 0;
		destruido = false;
		Collider col = GetComponent<Collider>();
		if (col)
		{
			// A hit turned it into a trigger (PlayerStatus.OnCollisionEnter); placed anew, it is solid.
			col.enabled = true;
			col.isTrigger = false;
		}
		gameObject.SetActive(false);
	}
}

/*
 * Pulls coins toward a target for a limited time. Iniciar sets the countdown, widens the item's
 * sphere trigger to radius 8 and allocates the tracking array. After that, OnTriggerEnter starts
 * one Atrair coroutine per coin tagged "Moeda", and Update counts the time down. When time runs
 * out, PararDeAtrairEDestruir stops new pulls and removes the object two seconds later. atrair
 * stays false until Iniciar runs, so the trigger never touches the array before it exists.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AtrairMoedas : MonoBehaviour
{

	protected int indiceObjetos;
	public GameObject[] objetosAtraidos;
	protected GameObject alvo;
	protected bool atrair;
	
	private bool tocarSom;
	
	protected float tempo, tempoTotal;
	
	protected FalasQualario falasQualario;
	
	public virtual void Awake () 
	{
		tocarSom = true;
		
		falasQualario = FalasQualario.GetInstance();
	}
	
	// Hooks for an attractor that sets itself up (TransporteAtraiMoedas overrides both).
	public virtual void Start () {}
	public virtual void Iniciar () {}
	
	public virtual void Iniciar (float _tempo, GameObject _alvo, GameObject _item)
	{
		tempo = _tempo;
		tempoTotal = tempo;
		
		alvo = _alvo;
		
		SphereCollider sphereCollider = (SphereCollider)_item.GetComponent(typeof(SphereCollider));
		
		sphereCollider.radius = 8;
		
		objetosAtraidos = new GameObject[100];
		indiceObjetos = 0;
		
		atrair = true;
	}
	
	public virtual void Update ()
	{
		if (atrair)
			if (tempo > 0)
				tempo -= Time.deltaTime;
			else
				StartCoroutine(PararDeAtrairEDestruir());
	}
	
	public virtual IEnumerator PararDeAtrairEDestruir ()
	{
		atrair = false;
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter (Collider c)
	{
		if (atrair && c.gameObject.tag == "Moeda")
		{
			StartCoroutine(Atrair(c.gameObject));
			
			if(objetosAtraidos.Length > 35 && tocarSom)
				StartCoroutine(TocarSom());
		}
	}
	
	/// <summary>
	/// Each frame moves the coin toward the target at half the target rigidbody's X velocity, or
	/// four times that when the coin is behind. At velocity.x 10 this is 5 units per second, or 20
	/// from behind. The loop ends only when the coin is deactivated, and then its slot is cleared.
	/// </summary>
	public virtual IEnumerator Atrair (GameObject obj)
	{
		// Verifica se já está atraindo esse objeto
		if (!Atraindo(obj))
		{
			// Coloca esse objeto dentro do array de atraidos
			int i = indiceObjetos;
			// Slots are reused round-robin across the 100 entries, so the 101st coin overwrites
			// slot 0.
			indiceObjetos++;
			if (indiceObjetos >= objetosAtraidos.Length)
				indiceObjetos = 0;
			
			objetosAtraidos[i] = obj;
			
			while (obj.activeInHierarchy)
			{
				float vel = (alvo.GetComponent<Rigidbody>().velocity.x / 2);
				
				if (obj.transform.position.x < alvo.transform.position.x)
					vel *= 4;
				
				obj.transform.position = Vector3.MoveTowards(obj.transform.position, alvo.transform.position, Time.deltaTime * vel);
				yield return null;
			}
			
			objetosAtraidos[i] = null;
		}
	}
	
	// Verifica no array de objetos atraidos se algum é igual a esse pasado como param
	public virtual bool Atraindo (GameObject obj)
	{
		bool atraindo = false;
		
		foreach (GameObject o in objetosAtraidos)
		{
			if (o == obj)
			{
				atraindo = true;
				break;
			}
		}
		
		return atraindo;
	}
	
	/// <summary>
	/// While tocarSom is false, new pickups do not repeat the line; the flag comes back after 10
	/// seconds.
	/// </summary>
	public virtual IEnumerator TocarSom ()
	{
		tocarSom = false;
		falasQualario.Falar(TipoDeFalaQualario.PEGANDO_MOEDAS);
		yield return new WaitForSeconds(10);
		tocarSom = true;
	}
}

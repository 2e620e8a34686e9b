/*
 * Player controller for a side-scrolling character. FixedUpdate turns the body toward the
 * horizontal input and sets the Rigidbody's x velocity, zeroing it when a short ray finds
 * something ahead. Update picks animations from a ground ray and the velocity, and handles the
 * jump, double jump, attack and carry keys. segundoPulo links the jumps: Pular arms it and
 * SegundoPulo spends it.
 */
using UnityEngine;
using System.Collections;

public class QualarioPlatformController : MonoBehaviour {

	public float velocidade = 5;
	public CapsuleCollider pCollider;
	public Transform maoDoQualario;
	public LayerMask layerMask;

	bool segundoPulo = false;

	bool atacando;
	
	Transform objetoCarregado;

	public void Start(){
		GetComponent<Animation>()["correndo"].speed = 0.3f;
		GetComponent<Animation>()["pulando_mortal"].speed = 2;
	}

	public void FixedUpdate(){
		
		float x = GetInputs().x;
		
		// Facing is set before the wall check, so pressing toward a wall still turns the character
		// even when it can't move.
		if (x!=0){
			if (x>0){
				Vector3 angulos = transform.rotation.eulerAngles;
				angulos.y = 90;
				transform.rotation = Quaternion.Euler(angulos);
			}else if (x<0){
				Vector3 angulos = transform.rotation.eulerAngles;
				angulos.y = -90;
				transform.rotation = Quaternion.Euler(angulos);
			}
			if (!PodeAndarNaDirecao(x))
				x = 0;
		}
		
		// Only x is replaced; y keeps what gravity and jump forces produced.
		Vector3 velocidadeAtual = GetComponent<Rigidbody>().velocity;
		velocidadeAtual.x = x * velocidade;
		GetComponent<Rigidbody>().velocity = velocidadeAtual;
		
	}

	Vector2 GetInputs(){
		return new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"));
	}

	public void Update(){
				
		if (NoChao()){
			// Above 0.1 the run clip plays; when nearly still, jogando_em_pe replaces it only if
			// running was playing, so other clips aren't cut off.
			if (GetComponent<Rigidbody>().velocity.magnitude > 0.1f){
				if (!GetComponent<Animation>().IsPlaying("correndo"))
					GetComponent<Animation>().CrossFade("correndo");
			}else{
				if (GetComponent<Animation>().IsPlaying("correndo"))
					GetComponent<Animation>().CrossFade("jogando_em_pe");
			}
			if (Input.GetKeyDown(KeyCode.Space))
				Pular ();
		}else{
			// Falling faster than 1 shows caindo, unless the double jump's pulando_mortal clip is
			// still playing.
			if (GetComponent<Rigidbody>().velocity.y < -1){
				if (!GetComponent<Animation>().IsPlaying("pulando_mortal"))
					GetComponent<Animation>().CrossFade("caindo");
			}else{
				if (GetComponent<Animation>().IsPlaying("jogando_em_pe"))
					GetComponent<Animation>().CrossFade("jogando_em_pe");
			}
			if (Input.GetKeyDown(KeyCode.Space) && segundoPulo)
				SegundoPulo ();
		}
		
		if (Input.GetKeyDown(KeyCode.LeftControl))
			StartCoroutine(Atacar ());
		
		if (Input.GetKeyDown(KeyCode.E))
			Carregar ();
		if (Input.GetKeyUp(KeyCode.E))
			Soltar ();
	}

	public IEnumerator Atacar(){
		// atacando blocks a new attack during the 0.25 seconds of each swing.
		if (atacando) yield break;
		
		atacando = true;
		
		GetComponent<Animation>().Play("na_nuvem");
		
		// Only the first collider found in the 0.6 radius sphere at the hand is pushed, with force
		// 700 along the facing direction.
		Collider[] hitColliders = Physics.OverlapSphere(maoDoQualario.position, 0.6f, layerMask);
		if (hitColliders.Length > 0){
			if (hitColliders[0].gameObject.GetComponent<Rigidbody>()){
				Debug.Log ("bateu");
				hitColliders[0].gameObject.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.forward) * 700);
			}
		}else
			Debug.Log("nao bateu");
		
		yield return new WaitForSeconds(0.25f);
		
		GetComponent<Animation>().CrossFade("jogando_em_pe");
		
		atacando = false;
	}
	
	public void Carregar(){
		RaycastHit hit = new RaycastHit();
		// Only a hit object with a Rigidbody is picked up. The ray has no layer mask.
		if ( Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 0.7f) && hit.collider.GetComponent<Rigidbody>() ) {
			objetoCarregado = hit.collider.gameObject.transform;
			// With its collider off and its body kinematic, the parented object rides along with
			// the player, lifted 0.3 above where it was hit.
			objetoCarregado.GetComponent<Collider>().enabled = false;
			objetoCarregado.gameObject.GetComponent<Rigidbody>().useGravity = false;
			objetoCarregado.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			objetoCarregado.parent = transform;
			Vector3 posicao = objetoCarregado.position;
			posicao.y = objetoCarregado.position.y + 0.3f;
			objetoCarregado.position = posicao;
		}

	}
	public void Soltar(){
		// Restores the collider and physics that Carregar turned off, then unparents; does nothing
		// when nothing is carried.
		if (objetoCarregado)
		{
			objetoCarregado.GetComponent<Collider>().enabled = true;
			objetoCarregado.gameObject.GetComponent<Rigidbody>().useGravity = true;
			objetoCarregado.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			objetoCarregado.parent = null;
			objetoCarregado = null;
		}
	}
	
	public void Pular(){
		GetComponent<Rigidbody>().AddForce(Vector3.up * 1000);
		GetComponent<Animation>().CrossFade("pulando");
		segundoPulo = true;
	}
	public void SegundoPulo(){
		// The second jump works only while upward speed is under 7, so a press right after the
		// first jump is ignored and segundoPulo stays armed.
		if (GetComponent<Rigidbody>().velocity.y < 7){
			GetComponent<Rigidbody>().AddForce(Vector3.up * 800);
			GetComponent<Animation>().Play("pulando_mortal");
			segundoPulo = false;
		}
	}
	
	public bool NoChao(){
		RaycastHit hit = new RaycastHit();
		// The ray reaches height / 1.7 down, slightly more than half the capsule height; a height
		// of 2 gives about 1.18.
		return Physics.Raycast(transform.position, Vector3.down, out hit, pCollider.height / 1.7f);
	}
	
	public bool PodeAndarNaDirecao(float x){
		Vector3 direction = new Vector3();
		// For an x of 0 the direction stays zero; FixedUpdate only calls this with a nonzero x.
		if (x > 0)
			direction = Vector3.right;
		else if (x < 0)
			direction = Vector3.left;
		
		RaycastHit hit = new RaycastHit();
		// Any hit within 0.7, on any layer, blocks movement in that direction.
		if ( Physics.Raycast(transform.position, direction, out hit, 0.7f) ){
			return false;
		}else
			return true;
	}

}

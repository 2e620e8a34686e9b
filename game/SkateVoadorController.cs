/*
 * Flying-skateboard ride. Start resizes the capsule collider, instantiates the ride prefab under
 * the player, lowers it one unit, turns it to 90 degrees yaw, and then runs base.Start. Holding
 * the input pushes it up in FixedUpdate. Update only ties the riding animation's speed to
 * horizontal velocity and never calls Pular.
 */
using UnityEngine;

[System.Serializable] 
public class SkateVoadorController : PlayerController {

	// Use this for initialization
	public override void Start () {
		CapsuleCollider capsuleCollider = (CapsuleCollider)this.GetComponent(typeof(CapsuleCollider));
		capsuleCollider.center = new Vector3(0, -0.22f, 0);
		capsuleCollider.radius = 0.3f;
		capsuleCollider.height = 1.72f;

		GameObject prefab = Resources.Load("Transportes/SkateVoador") as GameObject;
		meshTransporte = (GameObject)Instantiate(prefab, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = this.transform;
		
		Vector3 posicao = meshTransporte.transform.position;
		posicao.y -= 1;
		meshTransporte.transform.position = posicao;
		
		Quaternion rotacao = meshTransporte.transform.rotation;
		Vector3 angulos = rotacao.eulerAngles;
		angulos.y = 90;
		rotacao.eulerAngles = angulos;
		meshTransporte.transform.rotation = rotacao;
		
		meshTransporte.GetComponent<Animation>().Stop();
		
		// Called last so the base sees meshTransporte and can play its sound.
		base.Start();
	}

	public override void Animar() {
		
		meshPersonagem.GetComponent<Animation>().CrossFade("no_tapete");
	}

    // Update is called once per frame
	public virtual void FixedUpdate () {
		if (controlavel && GetInput ())
			Voar ();
		
		// While falling, a small upward force slows the descent.
		if (GetComponent<Rigidbody>().velocity.y < 0)
            GetComponent<Rigidbody>().AddForce(UnityEngine.Vector3.up * 15);

        // Below height 1.5, a stronger push keeps it off the ground.
        if (transform.position.y < 1.5f)
            GetComponent<Rigidbody>().AddForce(UnityEngine.Vector3.up * 60);			
	}

	public override void Update() {
		 // Speed is vx/10 + 0.5, so 10 units per second plays at 1.5 and standing still plays at
		 // 0.5.
		 meshPersonagem.GetComponent<Animation>()["no_tapete"].speed = GetComponent<Rigidbody>().velocity.x/10 + 0.5f;
	}

	// Pular
	void Voar() {
		// Thrust stops at height 11, which caps the climb.
		if (transform.position.y < 11)
            GetComponent<Rigidbody>().AddForce(UnityEngine.Vector3.up * 90);
	}
}

/*
 * Moves a player riding a camel. Awake picks the prefab, and Start sets up the collider, spawns
 * the camel mesh as a child, gives an upward push and calls base.Start last. Update turns input
 * into jump requests through the pular flag, and FixedUpdate turns each request into one upward
 * force during the physics step. doubleJump is set by a ground jump and cleared by the second jump
 * or by landing.
 */
using UnityEngine;

[System.Serializable]
public class CameloController : PlayerController {

	#region Variáveis do Update

	/// <summary>
	/// Pular and SegundoPulo set this in Update, and FixedUpdate clears it after applying one
	/// force.
	/// </summary>
	private bool pular;
	/// <summary>
	/// This is true only between a ground jump and either the second jump or a landing.
	/// </summary>
	private bool doubleJump;
	/// <summary>
	/// This is the point 1.6 units below the transform where NoChao tests for ground.
	/// </summary>
	private Vector3 baseOffset;
	#endregion
	
	#region Referências

	protected GameObject camelo;
	protected Transform cameloRagdoll;

	private Rigidbody rbody;
	#endregion
	
	public override void Awake () {
		camelo = Resources.Load("Transportes/Camelo") as GameObject;
	}
	
	public override void Start () {
		
		CapsuleCollider col= GetComponent (typeof(CapsuleCollider)) as CapsuleCollider;
		col.center = new Vector3 (0.16f, -1.2f, 0);
		col.radius = 0.6f;
		col.height = 2.6f;
		
		meshTransporte = Instantiate(camelo, this.transform.position, Quaternion.identity) as GameObject;
		meshTransporte.transform.parent = this.transform;
		// The mesh is lowered by 1.5 units here, then shifted 0.4 units along x on the next line.
		meshTransporte.transform.position = new Vector3(meshTransporte.transform.position.x, meshTransporte.transform.position.y-1.5f, meshTransporte.transform.position.z);
		meshTransporte.transform.position = new Vector3(meshTransporte.transform.position.x + 0.4f, meshTransporte.transform.position.y, meshTransporte.transform.position.z);
		Quaternion rotadoParaVelocidade = meshTransporte.transform.rotation;
		Vector3 eulers = rotadoParaVelocidade.eulerAngles;
		// Only the yaw is forced to 90 degrees, and the other angles are kept.
		eulers.y = 90;
		rotadoParaVelocidade.eulerAngles = eulers;
		meshTransporte.transform.rotation = rotadoParaVelocidade;

		rbody = GetComponent (typeof(Rigidbody)) as Rigidbody;
		this.rbody.AddForce(Vector3.up*600);
		
		baseOffset = new Vector3(0, -1.6f, 0);
		
		cameloRagdoll = meshTransporte.transform.FindChild("Ragdoll");
		
		base.Start();
	}
	
	public override void Update () {
		
		if (controlavel){
			if (GetInputDown ()) {
				this.Pular ();
			}
		}

		// Both clips follow horizontal speed: at a velocity.x of 0 they play at 0.5, and at 10
		// they play at 1.5.
		this.meshTransporte.GetComponent<Animation>()["correndo"].speed = this.rbody.velocity.x/10 + 0.5f;
		this.meshPersonagem.GetComponent<Animation>()["no_camelo"].speed = this.rbody.velocity.x/10 + 0.5f;
	}
	
	public override void FixedUpdate () {
		
		if(this.pular){
			if(this.doubleJump){
				// The force of the second jump grows the more the camel is falling: 800 above 2,
				// 1100 above -5, and 1500 otherwise.
				if(this.rbody.velocity.y > 2)
					this.rbody.AddForce(Vector3.up*800);
				else if(this.rbody.velocity.y > -5)
					this.rbody.AddForce(Vector3.up*1100);
				else
					this.rbody.AddForce(Vector3.up*1500);
				this.doubleJump = false;
			}else{
				this.rbody.AddForce(Vector3.up*950);
				this.doubleJump = true;
			}
			this.pular = false;
		}
		
	}
	
	public override void Animar () {
		this.meshPersonagem.GetComponent<Animation>().Play("no_camelo");
		this.meshTransporte.GetComponent<Animation>().Play("correndo");
	}
	
	private void SegundoPulo () {
		// The second jump is refused while rising at 7 or faster.
		if(rbody.velocity.y < 7){
			this.meshTransporte.GetComponent<Animation>().Play("segundo_pulo");
			this.meshPersonagem.GetComponent<Animation>().Play("no_camelo_segundo_pulo");
			this.pular = true;
		}
	}
	
	protected override void Pular () {
		// A jump from the ground is always allowed, and in the air a jump happens only while
		// doubleJump is set.
		if (NoChao(transform.position+this.baseOffset)){
			this.meshTransporte.GetComponent<Animation>().CrossFade("pulando");
			this.meshPersonagem.GetComponent<Animation>().CrossFade("no_camelo_pulando");
			this.pular = true;
		} else if (this.doubleJump) {
			this.SegundoPulo();
		}
	}
	
	public override void OnCollisionEnter (Collision c) {
		if (controlavel) {
			if (this.meshPersonagem != null){
				// Only a contact with an upward normal, meaning a landing, resets the jump state
				// and the running animations.
				if(c.contacts[0].normal.y > 0){
					if(NoChao(transform.position+this.baseOffset)){
						doubleJump = false;
						this.Animar();
					}
				}
			}
		}
	}
	
	public override void Morrer () {
		if(this.cameloRagdoll){
			this.cameloRagdoll.parent = null;
			this.cameloRagdoll.gameObject.SetActive(true);
			// The spine bone is thrown with an impulse of 500 on each axis, and the ragdoll is
			// destroyed after 3 seconds.
			this.cameloRagdoll.Find("Dummy001/coluna_0").GetComponent<Rigidbody>().AddForce(new Vector3(1,1,1)*500, ForceMode.Impulse);
			Destroy(this.cameloRagdoll.gameObject, 3);
		}
	}
}

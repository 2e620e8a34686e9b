/*
 * Base class for the player's rides. It reads one action input from the first touch or from the
 * Jump button and Space key, split into press, hold and release. Start finds the character mesh,
 * plays a random sound from the ride mesh's SonsPontuais through FalasQualario when a subclass has
 * already set meshTransporte, then calls Animar. Update calls Pular on a fresh press while
 * controlavel is true, and most other members are overridable hooks with empty or zero defaults.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

[System.Serializable] 
public class PlayerController : MonoBehaviour {

	protected bool controlavel;

    private GameManager gameManager;

    protected float tempoMaxDoTouch = 1.0f;
    protected float tempoDoTouch = 0.0f;
    
    protected GameObject prefab;
	protected GameObject meshPersonagem;
	protected GameObject meshTransporte;


	protected FalasQualario falasQualario;
	
	public virtual bool GetInputDown() {
		// While any touch exists the keyboard is not checked, so a touch in a non-Began phase
		// makes this false even if Space is pressed.
		if (Input.touchCount > 0) { 
        	Touch touch = Input.GetTouch(0);
			// Touches in the top seventh of the screen are ignored because Unity measures y from
			// the bottom, so on a 700-pixel screen only y below 600 counts.
			return touch.position.y < Screen.height - Screen.height/7 && touch.phase == TouchPhase.Began;
		}
		return Input.GetButtonDown("Jump") || Input.GetKeyDown (KeyCode.Space);
	}
	
	public virtual bool GetInput() {
		if (Input.touchCount > 0) { 
        	Touch touch = Input.GetTouch(0);
			// Other touch phases fall through to the keyboard check below.
			if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {
				return true;
			}
		}
		return Input.GetButton("Jump") || Input.GetKey(KeyCode.Space);
	}

	public virtual bool GetInputUp() {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) {
			return true;
		}
		return Input.GetButtonUp("Jump") || Input.GetKeyUp (KeyCode.Space);

	}
    // Use this for initialization
    public virtual void Start() {
		// Requires a child named "qualario"; without it this line throws.
		meshPersonagem = gameObject.transform.FindChild ("qualario").gameObject;

        // Set only when a subclass assigns meshTransporte before calling base.Start.
        if(meshTransporte) {
            SonsPontuais sonsPontuais = (SonsPontuais)meshTransporte.GetComponent(typeof(SonsPontuais));
            if (sonsPontuais) {
                FalasQualario falas = FalasQualario.GetInstance();

                falas.FalarImediatamenteSomEspecifico(sonsPontuais.SorteiaSom());
            }
        }

		Animar();
    }

	// Animações
	public virtual void Animar() {
	}

	public virtual bool Controlavel()
	{
		return controlavel;
	}
	
	public virtual void SetControlavel(bool vl)
	{
		controlavel = vl;
	}
    // Update is called once per frame
    public virtual void Update() {
		// GetInputDown is true only on the frame of the press, so holding the input does not
		// repeat Pular.
		if (controlavel && GetInputDown())
			Pular ();
	}

	public virtual bool NoChao(Vector3 pos) {
        // True when any collider lies within 1.5 units straight below pos.
        return Physics.Raycast(pos, Vector3.down, 1.5f);
    }
	
	protected virtual void Pular() {

	}

	public virtual void Morrer() {

	}

	public virtual void Reviver() {
	}

    public virtual void OnDestroy()  {
        // The ride mesh is its own instantiated object, so it is destroyed together with this
        // controller.
        if (meshTransporte)
            Destroy(meshTransporte);
    }
    public virtual void Main() {}

	// Hooks the rides override; a ride without resistance, weapon or climb keeps these neutral answers.
	public virtual void Awake() {}
	public virtual void FixedUpdate() {}
	public virtual void OnCollisionEnter(Collision c) {}
	public virtual int GetResistencia() { return 0; }
	public virtual int GetMaxResistencia() { return 0; }
	public virtual void PerdeResistencia() {}
	public virtual void AddResistencia() {}
	public virtual ArmaCamelo GetArma() { return null; }
	public virtual GameObject GetProjetil() { return null; }
	public virtual int GetNumTiros() { return 0; }
	public virtual int GetMaxTiros() { return 0; }
	public virtual IEnumerator Atirar(GameObject alvo) { yield break; }
	public virtual IEnumerator Recarregar() { yield break; }
	public virtual IEnumerator Carregar() { yield break; }
	public virtual IEnumerator LancarBolaDeFogo(GameObject alvo) { yield break; }
	public virtual float GetTempoRestanteParaCarregar() { return 0; }
	public virtual int GetTempoParaCarregar() { return 0; }
	public virtual void PararDeSubir() {}
	public virtual void LiberarFogo() {}
	public virtual void DesligarFogo() {}
	public virtual IEnumerator Pisar() { yield break; }
	public virtual void AnimacaoPulo() {}
}

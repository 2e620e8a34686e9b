/*
 * Drives an enemy that runs behind the player. Update matches its run animation speed to the
 * player's horizontal velocity, and trigger entries start jump, fall or strike coroutines. The
 * flags pulando, golpeando, podeGolpear and caiuNaRachadura are shared between Update, the
 * triggers and the coroutines so these actions do not overlap. Once Cair sets caiuNaRachadura,
 * Update and the grumble loop stop for good.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Troll : MonoBehaviour
{
    public Transform raiz;
    public Transform coluna;
    public Transform pelvis;

    private bool golpeando;
    private bool podeGolpear;
    public BastaoDoTroll bastaoDoTroll;
    public GameObject jogador;
    private bool pulando;
    private bool cairNaRachadura = false;
    private bool caiuNaRachadura = false;
	public Transform sombra;
	
	public Animation animacao;
    private Rigidbody rBody;
	public GameObject ponteSolta;
    private bool acertouGolpe;

	//Sons
	public AudioSource audioC;
	public AudioClip[] somAcertouAtaque;
	public AudioClip[] somErrouAtaque;
	public AudioClip[] somRindo;
	public AudioClip[] somResmungo;
	public AudioClip[] somCaindo;

	public virtual void Awake ()
	{
        // Starting true lets the first AtaqueTroll trigger begin a strike.
        this.podeGolpear = true;
        this.rBody = GetComponent<Rigidbody> ();
	}

	public virtual void Start ()
    {
		// Restricts each strike clip to coluna_1/coluna_2 and its children, so it can be blended
		// over the run clip without moving the legs.
		animacao ["golpeando_baixo"].AddMixingTransform (this.coluna.Find ("coluna_1/coluna_2"));
		animacao ["golpeando_baixo"].speed = 0.75f;
		animacao ["golpeando_medio"].AddMixingTransform (this.coluna.Find ("coluna_1/coluna_2"));
		animacao ["golpeando_medio"].speed = 0.75f;
		animacao ["golpeando_alto"].AddMixingTransform (this.coluna.Find ("coluna_1/coluna_2"));
		animacao ["golpeando_alto"].speed = 0.75f;
        animacao["rindo"].speed = 1.25f;
		animacao ["pulando"].speed = 1.75f;
		animacao.Play ("correndo");

		// Gives the club a reference back to this troll.
		this.bastaoDoTroll.SetTroll (this);

		StartCoroutine(Resmungar());
	}

	public virtual IEnumerator Resmungar(){
		while(true){
			// Grumbles every 12 seconds until a fall. The call does not interrupt, so a grumble is
			// skipped while another sound plays.
			if(caiuNaRachadura) break;
			if (this.gameObject){
				TocarSom (TipoSomTroll.RESMUNGO, false);
			}
			yield return new WaitForSeconds (12f);
		}
	}

	public virtual void OnCollisionEnter (Collision c)
	{
        // Obstacles hit directly, or through a child of a tagged parent, are destroyed by a
        // coroutine run on this troll.
        if (c.gameObject.tag.Equals("Obstaculo"))
            StartCoroutine(c.gameObject.GetComponent<Obstaculo>().Destruir());
        else if (c.transform.parent && c.transform.parent.gameObject.tag.Equals("Obstaculo"))
            StartCoroutine(c.transform.parent.gameObject.GetComponent<Obstaculo>().Destruir());
    }

    /// <summary>
    /// A strike starts only while running, not jumping, not already striking and off cooldown.
    /// </summary>
    public virtual void OnTriggerEnter (Collider c)
	{
        // At the crack bridge it jumps, or falls if SetCairNaRachadura(true) was called. The
        // bridge is ignored while already jumping.
        if (c.gameObject.tag.Equals("PonteDaRachadura") && !pulando)
        {
            if (!cairNaRachadura)
                StartCoroutine(Pular());
            else
                StartCoroutine(Cair(c.gameObject));

        }
        else if (c.gameObject.tag.Equals("AtaqueTroll") && !pulando && animacao.IsPlaying("correndo") && podeGolpear && !golpeando)
            StartCoroutine(Golpear());
	}

    public virtual void Update()
    {
        // After a fall nothing more is updated, so the laugh from Cair and the shadow stay as they
        // are.
        if (caiuNaRachadura) return;
        if (!pulando)
        {
            if (jogador.GetComponent<Rigidbody>().velocity.x > 1)
            {
                if(!animacao.IsPlaying ("correndo"))
                    animacao.CrossFade("correndo");
                // Example: player velocity x 15 gives speed 15/15 + 0.5 = 1.5, and just above 1
                // gives about 0.57.
                animacao["correndo"].speed = (jogador.GetComponent<Rigidbody>().velocity.x / 15) + 0.5f;
            }
            else if (jogador.GetComponent<PlayerStatus>().Morrendo() && !animacao.IsPlaying("rindo"))
            {
                // The IsPlaying check keeps the laugh from restarting every frame while the player
                // is dying.
                animacao.CrossFade("rindo");
				TocarSom(TipoSomTroll.RINDO, true);
            }
        }
        else
        {
            if (!animacao.IsPlaying("pulando")) animacao.CrossFade("pulando");
        }

        // Pins the shadow at height 0.1 so it stays on the ground during jumps.
        float baseY = 0.1f;
        Vector3 posSombra = sombra.position;
        posSombra.y = baseY;
        sombra.position = posSombra;
    }

    public virtual IEnumerator Golpear()
    {
        podeGolpear = false;
        // If fallen or laughing, no strike happens, but the cooldown below still runs.
        if (!caiuNaRachadura && !animacao.IsPlaying("rindo"))
        {
            golpeando = true;
            bastaoDoTroll.AtivarCollider();
            // Strike height comes from player y: below 4 is low, above 8 is high, otherwise
            // medium. For example, y 6 gives medium.
            if (jogador.transform.position.y < 4) animacao.Blend("golpeando_baixo", 1, 0.2f);
            else if (jogador.transform.position.y > 8) animacao.Blend("golpeando_alto", 1, 0.2f);
            else animacao.Blend("golpeando_medio", 1, 0.2f);
            // The run clip now drives only raiz, coluna and coluna_1 themselves plus the whole
            // pelvis subtree. This leaves coluna_2 and above to the strike clip.
            animacao["correndo"].AddMixingTransform(raiz, false);
            animacao["correndo"].AddMixingTransform(pelvis);
            animacao["correndo"].AddMixingTransform(coluna, false);
            animacao["correndo"].AddMixingTransform(coluna.Find("coluna_1"), false);
            yield return new WaitForSeconds(1.25f); // Tempo do collider
            bastaoDoTroll.DesativarCollider();
            // With its mixing list emptied again, the run clip drives the full body.
            animacao["correndo"].RemoveMixingTransform(raiz);
            animacao["correndo"].RemoveMixingTransform(coluna);
            animacao["correndo"].RemoveMixingTransform(pelvis);
            animacao["correndo"].RemoveMixingTransform(coluna.Find("coluna_1"));
            yield return new WaitForSeconds(0.25f);
            // Fades out all three strike clips, since any one of them may have been chosen.
            animacao.Blend("golpeando_baixo", 0, 0.2f);
            animacao.Blend("golpeando_medio", 0, 0.2f);
            animacao.Blend("golpeando_alto", 0, 0.2f);
            golpeando = false;
        }
        yield return new WaitForSeconds(1); // Delay do próximo golpe
        // The miss sound does not interrupt, so it yields to a clip already playing.
        if (!acertouGolpe)
            ErrouGolpe();
        podeGolpear = true;
    }

    public virtual IEnumerator Pular()
    {
        pulando = true;
        // Upward impulse of 24.
        rBody.AddForce(Vector3.up * 24, ForceMode.Impulse);
        // The wait lets the troll rise first; it then waits frame by frame until y is at most
        // 4.75.
        yield return new WaitForSeconds(0.3f);
        while (this.transform.position.y > 4.75f) yield return null;
        pulando = false;
    }

    /// <summary>
    /// Sets whether the next bridge trigger causes a fall instead of a jump.
    /// </summary>
    public virtual void SetCairNaRachadura(bool vl) { this.cairNaRachadura = vl; }

    public virtual bool GetCaiuNaRachadura() { return this.caiuNaRachadura; }

    public virtual IEnumerator Cair(GameObject ponte)
    {
        this.caiuNaRachadura = true;

        // Replaces the bridge with the loose bridge at the same position, playing its AudioSource
        // if it has one.
        ponte.SetActive(false);
        ponteSolta.transform.position = ponte.transform.position;
		ponteSolta.SetActive (true);
		if(ponteSolta.GetComponent(typeof(AudioSource))) (ponteSolta.GetComponent(typeof(AudioSource)) as AudioSource).Play ();
		TocarSom(TipoSomTroll.CAIU, true);

        Vector3 posFinal = ponte.transform.position + new Vector3(0,-2,0);

        // Kinematic with no gravity, so physics does not fight the manual Lerp.
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().velocity = Vector3.zero;

		animacao.CrossFade ("rindo");

        while (Vector3.Distance(transform.position, posFinal) > 1)
        {
            // Each frame covers deltaTime*4 of the remaining distance, about 6.7% at 60 fps, and
            // stops within 1 unit of the point 2 below the bridge.
            transform.position = Vector3.Lerp(transform.position, posFinal, Time.deltaTime * 4);
            yield return null;
        }

        yield return new WaitForSeconds(3f);

        // Only the loose bridge is destroyed; the troll stays.
        Destroy(ponteSolta);
    }

	public virtual void TocarSom(TipoSomTroll tipoSomTroll, bool interromper){
		AudioClip clip = null;
		// A request that does not interrupt is dropped while a clip plays.
		if (!interromper && audioC.isPlaying) return;
		
		switch (tipoSomTroll) {
			case TipoSomTroll.ACERTOU:
				// The integer Range excludes its maximum, so the index lies in [0, Length). Each
				// array needs at least one clip.
				clip = this.somAcertouAtaque [UnityEngine.Random.Range (0, this.somAcertouAtaque.Length)];
				break;
			case TipoSomTroll.ERROU:
				clip = this.somErrouAtaque [UnityEngine.Random.Range (0, this.somErrouAtaque.Length)];
				break;
			case TipoSomTroll.RINDO:
				clip = this.somRindo [UnityEngine.Random.Range (0, this.somRindo.Length)];
				// Schedules another laugh for the clip length plus 1 second.
				StartCoroutine (DelayRisada(clip.length));
				break;
			case TipoSomTroll.RESMUNGO:
				clip = this.somResmungo [UnityEngine.Random.Range (0, this.somResmungo.Length)];
				break;
			case TipoSomTroll.CAIU:
				clip = this.somCaindo [UnityEngine.Random.Range (0, this.somCaindo.Length)];
				break;
		}

		audioC.clip = clip;
		audioC.Play ();
	}

    public virtual IEnumerator AcertouGolpe()
    {
        // acertouGolpe stays true for 0.5 seconds.
        this.acertouGolpe = true;
		TocarSom (TipoSomTroll.ACERTOU, true);
        yield return new WaitForSeconds(0.5f);
        this.acertouGolpe = false;
    }

    public virtual void ErrouGolpe()
    {
        TocarSom(TipoSomTroll.ERROU, false);
    }

	public virtual IEnumerator DelayRisada(float delay){
		yield return new WaitForSeconds (delay + 1);
		// Keeps laughing while the player is dying or dead, since each laugh schedules the next
		// through TocarSom.
		if (jogador.GetComponent<PlayerStatus> ().Morrendo () || jogador.GetComponent<PlayerStatus> ().EstaMorto ())
			TocarSom (TipoSomTroll.RINDO, true);
	}
}

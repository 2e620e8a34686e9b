/*
 * Player vehicle that flies under constant lift, shoots obstacles ahead on its own, and carries
 * limited shots and hit points. Start builds the model from a Resources prefab plus a pool of
 * inactive projectile copies. Update looks ahead with a raycast and starts Atirar, which draws
 * from the pool through GetProjetil and starts Recarregar once the shots run out. The podeAtirar
 * flag and the tiros count together decide when Update may fire again.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class NaveMamilosController : PlayerController
{
    int maxResistencia = 5;
    int resistencia;

    GameObject explosao;
    ParticleEmitter fumaca;
	
	int maxTiros = 5;
	int tiros;
	GameObject  projetil;
	float intervaloEntreTiros = 0.3f;
	bool podeAtirar;
    /// <summary>
    /// Reload time in seconds; once the last shot is fired no further shot is possible for these 15
    /// seconds.
    /// </summary>
    int tempoParaCarregar = 15;
    float tempoRestanteParaCarregar;

    GameObject grupoProjeteis;
    GameObject[] projeteis;
    int indiceProjeteis;

    /// <summary>
    /// Hands out pool entries round robin: with the ten copies made in Start, the eleventh call
    /// wraps the index to 0 and reuses the first projectile, whether or not it is still active.
    /// </summary>
    public override GameObject GetProjetil()
    {
        if (indiceProjeteis >= projeteis.Length) indiceProjeteis = 0;
        GameObject projetil = projeteis[indiceProjeteis];
        indiceProjeteis++;

        return projetil;
    }
	
	public override void Awake()
	{
		resistencia = maxResistencia;
		tiros = maxTiros;
	}
	
	public override void Start ()
	{
        CapsuleCollider cc = (CapsuleCollider) GetComponent(typeof(CapsuleCollider));
        cc.center = new Vector3(0.12f, -0.42f, 0f);
        cc.radius = 0.4f;
        cc.height = 2.33f;

        GameObject resource = Resources.Load("Transportes/NaveMamilos") as GameObject;
        meshTransporte = (GameObject)Instantiate(resource, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = transform;

		Vector3 posicao = meshTransporte.transform.position;
		posicao.y = posicao.y - 0.34f;
		meshTransporte.transform.position = posicao;
		explosao = meshTransporte.transform.FindChild("Explosao").gameObject;
        GameObject _fumaca = meshTransporte.transform.FindChild("fumaca").gameObject;
        fumaca = (ParticleEmitter)(_fumaca.GetComponent(typeof(ParticleEmitter)));
        if (fumaca != null) fumaca.emit = false;

        projetil = meshTransporte.transform.FindChild("Projetil").gameObject;

        tiros = maxTiros;
		podeAtirar = true;

        if (projetil)
        {
            // Two copies per shot, ten with the default five shots, so a copy comes back into use
            // only after two full rounds of firing.
            int numProjeteis = GetMaxTiros() * 2;
            projeteis = new GameObject[numProjeteis];
            grupoProjeteis = new GameObject("Grupo dos projeteis");

            for (int i = 0; i < numProjeteis; i++)
            {
                GameObject novoProjetil = (GameObject)Instantiate(projetil, transform.position, Quaternion.identity);
                projeteis[i] = novoProjetil;
                novoProjetil.transform.parent = grupoProjeteis.transform;
                novoProjetil.SetActive(false);
            }
        }

        base.Start();
	}

	// The pool is no child of the ship, so it goes with it here.
	public override void OnDestroy()
	{
		Destroy(grupoProjeteis);
		base.OnDestroy();
	}
	
	public override void Animar()
	{
		meshPersonagem.GetComponent<Animation>().CrossFade("jogando"); 
	}

    public override void Update()
    {
		// podeAtirar blocks new shots for the 0.3 s that Atirar waits, and tiros stays 0
		// throughout a reload.
		if(tiros > 0 && podeAtirar)
		{
	        RaycastHit hit = new RaycastHit();
	        if (Physics.Raycast(transform.position, Vector3.right, out hit, 14))
	        {
	            GameObject obstaculo = null;
	            // Accepts a hit on an obstacle or on a direct child of one; anything else hit by
	            // the 14-unit ray to the right does not trigger a shot.
	            if (hit.collider.gameObject.tag == "Obstaculo") obstaculo = hit.collider.gameObject;
	            else if (hit.collider.gameObject.transform.parent && hit.collider.gameObject.transform.parent.gameObject.tag == "Obstaculo") obstaculo = hit.collider.gameObject.transform.parent.gameObject;
	
	            if (obstaculo) StartCoroutine(Atirar(obstaculo));
	        }
		}
    }

    public override void FixedUpdate()
    {
        // Constant lift each physics step; holding input adds an equal downward force through
        // VoarBaixo, which cancels it while above 1.5 units.
        GetComponent<Rigidbody>().AddForce(Vector3.up * 90);
        if(controlavel && GetInput()) VoarBaixo ();
    }

    public override int GetResistencia()
    {
        return resistencia;
    }

    public override void PerdeResistencia()
    {
		resistencia--;
		// The else belongs to the inner if: the first hit turns the smoke on, and each later hit
		// doubles both emission bounds, e.g. 10 to 20 to 40.
		if(fumaca != null)
		if(fumaca.emit==false) fumaca.emit=true;
		else
		{
			fumaca.maxEmission = fumaca.maxEmission*2;
			fumaca.minEmission = fumaca.minEmission*2;
		}
    }

    public override int GetMaxResistencia()
    {
        return maxResistencia;
    }

    public override int GetNumTiros()
    {
        return tiros;
    }
	
	public override int GetMaxTiros()
	{
		return maxTiros;
	}
	
    public override void Morrer()
    {
        if (explosao)
        {
            // Detaching keeps the explosion from moving with, or being destroyed along with, the
            // ship.
            explosao.transform.parent = null;
            AudioSource.PlayClipAtPoint(explosao.GetComponent<AudioSource>().clip, transform.position, 0.75f);
            explosao.GetComponent<ParticleEmitter>().Emit();
        }
    }

    private void VoarBaixo()
    {
        if(transform.position.y > 1.5f) GetComponent<Rigidbody>().AddForce(Vector3.down * 90);
    }
	
	public override IEnumerator Atirar(GameObject alvo)
	{
		// Cleared before any yield so the following Update frames cannot start a second shot at
		// the same obstacle.
		podeAtirar = false;

        if (projetil)
        {
            GameObject p = GetProjetil();
            p.transform.position = transform.position + new Vector3(1, -0.2f, 0);
            p.SetActive(true);
        }

        if (meshTransporte.GetComponent<AudioSource>()) meshTransporte.GetComponent<AudioSource>().Play();
		tiros--;
		
		if(tiros <= 0) StartCoroutine( Recarregar() );
		
		yield return new WaitForSeconds(intervaloEntreTiros);
		podeAtirar = true;
		
		
	}
    public override IEnumerator Recarregar()
    {
        // Counts down frame by frame with Time.deltaTime and restores all shots only when the
        // countdown ends; GetTempoRestanteParaCarregar reads the remaining time meanwhile.
        tempoRestanteParaCarregar = tempoParaCarregar;
        while (tempoRestanteParaCarregar > 0)
        {
            tempoRestanteParaCarregar -= Time.deltaTime;
            yield return null;
        }
        tempoRestanteParaCarregar = 0;
        tiros = maxTiros;
    }

    public override float GetTempoRestanteParaCarregar()
    {
        return tempoRestanteParaCarregar;
    }
    
    public override int GetTempoParaCarregar()
    {
        return tempoParaCarregar;
    }
}

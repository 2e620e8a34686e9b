/*
 * Fires a mounted weapon automatically at obstacles. Each frame Update casts a short ray forward,
 * and when the ray meets an object tagged "Obstaculo" (directly or through its parent), Update
 * runs Atirar. Atirar takes a projectile from a pool built in Start, spends one shot, blocks
 * further shots for intervaloEntreTiros, and starts Recarregar once the magazine is empty.
 * Recarregar counts tempoParaCarregar down frame by frame and then refills tiros. Start must run
 * before any shot, and the whole pool hangs under one parent that OnDestroy removes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArmaCamelo : ParteCamelo
{

	public int limiteDeTiro;
	public int tempoParaCarregar;
	public float intervaloEntreTiros = 0.5f;
	public GameObject projetil;
	public Animation animacao;
	public GameObject projetilEstatico;
	public Transform pontaDaArma;
	
	private bool podeAtirar;
	private int tiros;
	private bool ativa;
	private float tempoRestanteParaCarregar;
	
	public GameObject muzzleFlash;
	
	GameObject grupoProjeteis;
	GameObject[] projeteis;
	int indiceProjeteis;
	
	/// <summary>
	/// Hands out pooled projectiles round-robin and wraps to slot 0 once the index passes the end.
	/// With a pool of 6, the seventh call reuses slot 0.
	/// </summary>
	public override GameObject GetProjetil ()
	{
		if (indiceProjeteis >= projeteis.Length)
			indiceProjeteis = 0;
		
		GameObject proj = projeteis[indiceProjeteis];
		indiceProjeteis++;
		
		return proj;
	}
	
	public override void Start ()
	{
		tiros = limiteDeTiro;
		podeAtirar = true;
		
		if (muzzleFlash)
			muzzleFlash.SetActive(false);
		
		if (projetil)
		{
			// The pool holds twice the magazine: limiteDeTiro 3 gives 6 objects, all created
			// inactive at the muzzle.
			int max = GetMaxTiros() * 2;
			
			projeteis =  new GameObject[max];
			grupoProjeteis = new GameObject("Grupo dos projeteis");
			
			for (int i = 0; i < max; i++)
			{
				GameObject proj = (GameObject)Instantiate(projetil, pontaDaArma.position, Quaternion.identity);
				projeteis[i] = proj;
				proj.transform.parent = grupoProjeteis.transform;
				proj.SetActive(false);
			}
		}
	}
	
	public override void Ativar ()
	{
		ativa = true;
	}
	
	public override void Desativar ()
	{
		ativa = false;
	}
	
	public override void Update ()
	{
		// podeAtirar is false during a shot's interval, and tiros is 0 while reloading. So this
		// gate allows at most one Atirar per interval and none during a reload.
		if (ativa && tiros > 0 && podeAtirar)
		{
			RaycastHit hit = new RaycastHit();

			// The ray points along world +X from the muzzle and reaches only 14 units, so nothing
			// farther away triggers a shot.
			if (Physics.Raycast(pontaDaArma.position, Vector3.right, out hit, 14))
			{
				GameObject obstaculo = null;
				
				if (hit.collider.gameObject.tag == "Obstaculo")
					obstaculo = hit.collider.gameObject;
				else if ((hit.collider.gameObject.transform.parent) && (hit.collider.gameObject.transform.parent.gameObject.tag == "Obstaculo"))
					obstaculo = hit.collider.gameObject.transform.parent.gameObject;
				
				if (obstaculo)
					StartCoroutine(Atirar(obstaculo));
			}
		}
	}
	
	public override int GetNumTiros ()
	{
		return tiros;
	}
	
	public override int GetMaxTiros ()
	{
		return limiteDeTiro;
	}
	
	public override IEnumerator Atirar (GameObject alvo)
	{
		podeAtirar = false;
		
		if (projetil)
		{
			GameObject proj = GetProjetil();
			proj.transform.position = pontaDaArma.position;
			proj.SetActive(true);
		}
		
		if (animacao)
			animacao.Play();
		
		if (projetilEstatico)
			projetilEstatico.SetActive(false);
		
		if (GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play();
		
		if (muzzleFlash)
			StartCoroutine(MuzzleFlash());
		
		// The shot that empties the magazine starts the reload. tiros stays at 0 until Recarregar
		// finishes, which stops Update from firing in the meantime.
		tiros--;
		if (tiros <= 0)
			StartCoroutine(Recarregar());
		
		yield return new WaitForSeconds(intervaloEntreTiros);
		
		// The resting projectile reappears only if ammunition remains; when empty, Recarregar
		// shows it again after refilling.
		if (projetilEstatico)
			if (tiros > 0)
				projetilEstatico.SetActive(true);
		
		podeAtirar = true;
	}
	
	/// <summary>
	/// Shows the flash for exactly two frames, then hides it.
	/// </summary>
	IEnumerator MuzzleFlash ()
	{
		muzzleFlash.SetActive(true);
		yield return null;
		yield return null;
		muzzleFlash.SetActive(false);
	}
	
	public override IEnumerator Recarregar ()
	{
		tempoRestanteParaCarregar = tempoParaCarregar;
		// Time.deltaTime is subtracted once per frame, so the remaining time can dip below zero
		// before it is clamped to 0.
		while (tempoRestanteParaCarregar > 0)
		{
			tempoRestanteParaCarregar -= Time.deltaTime;
			yield return null;
		}
		tempoRestanteParaCarregar = 0;
		tiros = limiteDeTiro;
		
		
		
		if (projetilEstatico)
			projetilEstatico.SetActive(true);
	}
	
	public override float GetTempoRestanteParaCarregar ()
	{
		return tempoRestanteParaCarregar;
	}
	
	public override int GetTempoParaCarregar ()
	{
		return tempoParaCarregar;
	}
	
	public override bool EstaAtiva ()
	{
		return ativa;
	}
	
	public override void OnDestroy ()
	{
		projeteis = null;
		Destroy(grupoProjeteis);
		grupoProjeteis = null;
	}
}

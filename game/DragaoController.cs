/*
 * Drives a flying dragon vehicle for the player and fires pooled projectiles at obstacles ahead.
 * Start sizes the capsule, loads the "Transportes/Dragao" mesh under this object, reads the
 * projectile prefab, animation and neck bone from its DragaoHelper, and builds an inactive
 * projectile pool. Each frame Update casts a ray to the right. When the ray hits an "Obstaculo",
 * it starts LancarBolaDeFogo, which blocks new shots through podeAtirar, activates the next pooled
 * projectile and spends one of tiros. When tiros runs out, Carregar refills it after
 * tempoParaCarregar seconds. FixedUpdate lifts the body constantly, and held input pushes it down.
 */
using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DragaoController : PlayerController
{
    private int maxResistencia;
    private int resistencia;
    private int maxTiros;
    private int tiros;
    private GameObject bolaDeFogo;
    private float intervaloEntreTiros;
    private bool podeAtirar;
    /// <summary>
    /// Reload time in seconds; Carregar counts tempoRestanteParaCarregar down from it.
    /// </summary>
    private int tempoParaCarregar;
    private float tempoRestanteParaCarregar;
    private GameObject grupoProjeteis;
    /// <summary>
    /// Pool filled in Start; indiceProjeteis is the next slot GetProjetil hands out.
    /// </summary>
    private GameObject[] projeteis;
    private int indiceProjeteis;
    private Animation animacaoQualario;
    private Animation animacaoDragao;
    private DragaoHelper dragaoHelper;

    /// <summary>
    /// Defaults: 10 resistance, 10 shots, 0.75 s between shots and 15 s to reload.
    /// </summary>
    public DragaoController()
    {
        maxResistencia = 10;
        maxTiros = 10;
        intervaloEntreTiros = 0.75f;
        tempoParaCarregar = 15;
    }

    /// <summary>
    /// Hands out pool entries round-robin. With 20 entries, the 21st call wraps the index to 0 and
    /// returns the first projectile again, whether or not it is still active.
    /// </summary>
    public override GameObject GetProjetil()
    {
        if(indiceProjeteis >= projeteis.Length)
        {
            indiceProjeteis = 0;
        }

        var  projetil = projeteis[indiceProjeteis];
        indiceProjeteis++; return projetil;
        
    }

    public override void Awake()
    {
        resistencia = maxResistencia;
        tiros = maxTiros;
    }

    public override void Start()
    {
         // Capsule shape fitted to the dragon mesh, replacing whatever the shared player collider
         // had.
         var collider = (CapsuleCollider)this.GetComponent(typeof(CapsuleCollider));
        collider.center = new  Vector3(0.12f, -0.68f, 0f);
        collider.radius = 0.5f;
        collider.height = 2.32f;
        GameObject objeto = Resources.Load("Transportes/Dragao") as GameObject;
        meshTransporte = (GameObject)Instantiate(objeto, this.transform.position, Quaternion.identity);
        meshTransporte.transform.parent = this.transform;
        {
            // The mesh is shifted by (-0.86, -0.58) from where it spawned. The struct copy is
            // written back after each axis.
            var posicao = meshTransporte.transform.position;
            posicao.x = meshTransporte.transform.position.x - 0.86f;
            meshTransporte.transform.position = posicao;
            posicao.y = meshTransporte.transform.position.y - 0.58f;
            meshTransporte.transform.position = posicao;
        }
        tiros = maxTiros;
        this.dragaoHelper = meshTransporte.GetComponent<DragaoHelper>();
        if (dragaoHelper)
        {
            this.bolaDeFogo = dragaoHelper.bolaDeFogo;
            this.animacaoDragao = dragaoHelper.animacao;
            // Restricts the "ataque" clip to the neck bone, so blending it in during a shot leaves
            // the "voando" wing motion running on the rest of the body.
            animacaoDragao["ataque"].AddMixingTransform(dragaoHelper.pescoco);
        }
        this.tiros = maxTiros;
        this.podeAtirar = true;
        // The pool is only built when the helper supplied a projectile prefab. LancarBolaDeFogo
        // checks the same field before taking from it.
        if (bolaDeFogo)
        {
            // Twice the shot count, 20 with the defaults, so projectiles from one magazine can
            // still be in flight while the next magazine is fired.
            var numeroTotalDeProjeteis = GetMaxTiros() * 2;
            projeteis = new GameObject[numeroTotalDeProjeteis];
            grupoProjeteis = new GameObject("Grupo dos projeteis");
            for(var i = 0; i < numeroTotalDeProjeteis; i++)
            {
                var novoProjetil = (GameObject)Instantiate(bolaDeFogo, this.transform.position, Quaternion.identity);
                // Turns each projectile 180 degrees about z before storing it.
                novoProjetil.transform.Rotate(Vector3.forward * 180);       
                projeteis[i] = novoProjetil;
                novoProjetil.transform.parent = grupoProjeteis.transform;
                novoProjetil.SetActive(false);
            }
        }
        base.Start();
    }

    // The pool is no child of the dragon, so it goes with it here.
    public override void OnDestroy()
    {
        Destroy(grupoProjeteis);
        base.OnDestroy();
    }

    /// <summary>
    /// Caches the rider's Animation from meshPersonagem on first use, then plays the rider and
    /// dragon loops together.
    /// </summary>
    public override void Animar()
    {
        if (!animacaoQualario)
        {
            animacaoQualario = meshPersonagem.GetComponent<Animation>();
        }
       animacaoQualario.Play("no_dragao");
        animacaoDragao.Play("voando");
    }

    public override void Update()
    {
        // Flap speed follows horizontal velocity: 0.5 at rest, 1.0 at x velocity 10, 1.5 at 20.
        // The rider clip copies it so both stay in step.
        animacaoDragao["voando"].speed = GetComponent<Rigidbody>().velocity.x / 20 + 0.5f;
        animacaoQualario["no_dragao"].speed = animacaoDragao["voando"].speed;
        //Atirar na direita
        if (tiros > 0 && podeAtirar)
        {
            var hit = new RaycastHit();
            // Looks 14 units straight right from the projectile spawn point.
            if (Physics.Raycast(dragaoHelper.spawnpointDaBolaDeFogo.position, Vector3.right, out hit, 14))
            {
                GameObject obstaculo = null;
                // Accepts a collider tagged "Obstaculo" or one whose direct parent carries the
                // tag; the tagged object becomes the target.
                if (hit.collider.gameObject.tag == "Obstaculo")
                {
                    obstaculo = hit.collider.gameObject;
                }
                else if (hit.collider.gameObject.transform.parent && hit.collider.gameObject.transform.parent.gameObject.tag == "Obstaculo")
                {
                    obstaculo = hit.collider.gameObject.transform.parent.gameObject;
                }

                if (obstaculo)
                {
                    StartCoroutine(LancarBolaDeFogo(obstaculo));
                }
            }
        }

        // Tilts toward -45 degrees when falling faster than 3 and toward 30 when rising faster
        // than 3, otherwise back toward level. At exactly -3 or 3 no branch runs.
        if (this.GetComponent<Rigidbody>().velocity.y < -3)
        {
            var rotacao = new Quaternion();
            Vector3 angulos = rotacao.eulerAngles;
            angulos.z = -45;
            rotacao.eulerAngles = angulos;
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation,
            rotacao, Time.deltaTime * 2);
        }
        else if (this.GetComponent<Rigidbody>().velocity.y > 3)
        {
            var rotacao = new Quaternion();
            Vector3 angulos = rotacao.eulerAngles;
            angulos.z = 30;
            rotacao.eulerAngles = angulos;
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation,
            rotacao, Time.deltaTime * 2);
        }
        else if (this.GetComponent<Rigidbody>().velocity.y < 3 && this.GetComponent<Rigidbody>().velocity.y > -3)
        {
            var rotacao = new Quaternion();
            Vector3 angulos = rotacao.eulerAngles;
            angulos.z = 0;
            rotacao.eulerAngles = angulos;
            this.transform.rotation =Quaternion.Lerp(this.transform.rotation,
            rotacao, Time.deltaTime * 3);
        }

        // Engine volume rises with height: 0.7 at y 12, 0 at y 3.6, and the raw value is negative
        // below that.
        meshTransporte.GetComponent<AudioSource>().volume = (transform.position.y / 12) - 0.3f;

    }

    public override void FixedUpdate()
    {
        // Constant lift of 90 on every physics step; input is the only way down.
        GetComponent<Rigidbody>().AddForce(Vector3.up * 90);
        if (controlavel && GetInput())
        {
            Descer();
        }
    }

    public override int GetResistencia()
    {
        return resistencia;
    }

    /// <summary>
    /// Lowers resistance by one with no lower bound.
    /// </summary>
    public override void PerdeResistencia()
    {
        resistencia--;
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

    /// <summary>
    /// Drops the mesh reference and lets DragaoHelper.Terminar handle the dragon's ending.
    /// </summary>
    public override void Morrer()
    {
        this.meshTransporte = null;
        this.dragaoHelper.Terminar();
    }

    /// <summary>
    /// Extra downward force applies only above y 1.5, which keeps the dragon from being pushed
    /// under that height.
    /// </summary>
    void Descer()
    {
        if (!(this.transform.position.y <= 1.5f))
        {
            this.GetComponent<Rigidbody>().AddForce(Vector3.down * 90);
        }
            
    }

    /// <summary>
    /// Blends the attack over 0.2 s, waits that long so the projectile appears mid-attack, then
    /// spends a shot. The cycle lasts 0.2 + 0.65 = 0.85 s before podeAtirar reopens.
    /// </summary>
    public override IEnumerator LancarBolaDeFogo(GameObject alvo)
    {
        this.podeAtirar = false;
        this.animacaoDragao.Blend("ataque", 5, 0.2f);
        yield return  new WaitForSeconds(0.2f);
        if (this.bolaDeFogo)
        {
            GameObject projetil = GetProjetil();
            // Launches 1 unit ahead of and 0.2 below the spawn point.
            projetil.transform.position = dragaoHelper.spawnpointDaBolaDeFogo.position + new Vector3(1, -0.2f, 0);
            dragaoHelper.EmitirSomDeLancarBolaDeFogo();
            projetil.SetActive(true);
        }
        if (meshTransporte.GetComponent<AudioSource>())
        {
            meshTransporte.GetComponent<AudioSource>().Play();
        }
        // The shot is counted even when no projectile prefab exists.
        tiros--;
        if (tiros <= 0)
        {
            // Runs as a separate coroutine, so the attack cycle finishes while reloading goes on.
            StartCoroutine(Carregar());
        }
        // 0.75 - 0.1 = 0.65 s of cooldown before returning to the flying loop.
        yield return new WaitForSeconds(intervaloEntreTiros - 0.1f);
        this.animacaoDragao.CrossFade("voando");
        this.podeAtirar = true;
    }

    /// <summary>
    /// Subtracts each frame's deltaTime from 15 until nothing is left, so the HUD can read the
    /// remaining time through GetTempoRestanteParaCarregar.
    /// </summary>
    public override IEnumerator Carregar()
    {
        tempoRestanteParaCarregar = tempoParaCarregar;
        while(tempoRestanteParaCarregar > 0)
        {
            tempoRestanteParaCarregar = tempoRestanteParaCarregar - Time.deltaTime;
            yield return null ;
        }
        // The last subtraction can go below zero, so the value is pinned to 0 before the magazine
        // is refilled.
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

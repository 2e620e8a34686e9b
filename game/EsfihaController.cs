/*
 * Drives a cloud vehicle that climbs while input is held. Awake loads the prefab, and Start sizes
 * the collider, mounts the mesh under this object and gives an upward kick of 400. Input down
 * starts a climb only when ground is found one unit below the body. While subir holds, FixedUpdate
 * adds 120 of lift until upward speed reaches 20 and Update tilts the nose toward 60 degrees.
 * Releasing input or reaching the speed cap ends the climb, and the tilt then eases back to level.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EsfihaController : PlayerController
{
    private bool subir;
    private Vector3 baseOffset;

    public override void Awake()
    {
       // Loaded here so the prefab exists before Start instantiates it.
       prefab = Resources.Load("Transportes/Esfiha") as GameObject;
    }

    public override void Start()
    {
        var collider = (CapsuleCollider)this.GetComponent(typeof(CapsuleCollider));
        collider.center = new Vector3(0.23f, -0.37f, 0);
        collider.radius = 0.4f;
        collider.height = 2.3f;
        meshTransporte = (GameObject)Instantiate(prefab, this.transform.position, Quaternion.identity);
        meshTransporte.transform.parent = this.transform;
        {
            var posicao = meshTransporte.transform.position;
            // Mesh sits 0.7 below the controller's origin.
            posicao.y = meshTransporte.transform.position.y - 0.7f;
            meshTransporte.transform.position = posicao;
        }    
        GetComponent<Rigidbody>().AddForce(Vector3.up * 400);
        // Ground test point one unit below the body, used by Pular.
        baseOffset = new  Vector3(0, -1,0);
        base.Start();
    }

    public override void Animar()
    {
        meshPersonagem.GetComponent<Animation>().Play("na_nuvem");
    }

    protected override void Pular()
    {
        if (this.NoChao(this.transform.position + baseOffset))
        {
            // Resets tempoDoTouch at each accepted climb start.
            tempoDoTouch = 0;
            subir = true;
        }
    }

    public override void Morrer()
    {
        // Climbing stops and the z tilt snaps to 0 at once, keeping x and y rotation.
        subir = false;
        {
            var rotacao = this.transform.rotation;
            Vector3 angulos = rotacao.eulerAngles;
            angulos.z = 0;
            rotacao.eulerAngles = angulos;
            this.transform.rotation = rotacao;
        }
    }

    public override void PararDeSubir()
    {
        this.subir = false;
    }

    public override void Update()
    {
        if (controlavel)
        {
            if (this.GetInputDown())
            {
                this.Pular();
            }
            if (subir)
            {
                var rotacao = new Quaternion();
                Vector3 angulos = rotacao.eulerAngles;
                angulos.z = 60;
                rotacao.eulerAngles = angulos;
                this.transform.rotation = Quaternion.Lerp(this.transform.rotation,
                rotacao, Time.deltaTime * 4);
            }

        }

        // Checked outside the controlavel block, so releasing input ends a climb even when control
        // is off.
        if (this.GetInputUp() && subir)
        {
            this.PararDeSubir();
        }

        if (!subir)
        {
            // eulerAngles.z lies in 0..360, so any nonzero tilt passes this test and eases back
            // toward 0.
            if (this.transform.rotation.eulerAngles.z > 0)
            {
                var rotacao = new Quaternion();
                Vector3 angulos = rotacao.eulerAngles;
                angulos.z = 0;
                rotacao.eulerAngles = angulos;
                this.transform.rotation = Quaternion.Lerp(this.transform.rotation,
                rotacao, Time.deltaTime * 3.5f);
            }
        }

    }

    public override void FixedUpdate()
    {
        if (controlavel)
        {
            if (subir)
            {
                // Lift of 120 per physics step until upward speed reaches 20; at that cap the
                // climb ends, as if input were released.
                if (this.GetComponent<Rigidbody>().velocity.y < 20)
                {
                    this.GetComponent<Rigidbody>().AddForce(Vector3.up * 120);
                }
                else
                {
                    this.PararDeSubir();
                }
            }
        }
    }
}

/*
 * Drives a rocket-style vehicle that climbs on held input and shows fire trails while climbing.
 * Start sizes the collider, mounts the prefab loaded in Awake and finds its "fogo1", "fogo2" and
 * "Explosao" children. Pular starts a climb when grounded, and LiberarFogo then enables the trails
 * and raises the engine sound. PararDeSubir, called on release, at the upward speed cap of 20 or
 * on death, turns them back off through DesligarFogo. Update tilts the nose toward 75 degrees
 * while climbing and back to level afterwards. Morrer also detaches the explosion child, plays its
 * clip at the vehicle and emits its particles.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class KibeTunadoController : PlayerController
{
    private bool subir;
    private Vector3 baseOffset;
    /// <summary>
    /// Trail renderers taken from the mesh's "fogo1" and "fogo2" children in Start.
    /// </summary>
    private TrailRenderer fogo1, fogo2;
    private GameObject explosao;
    public override void Awake()
    {
        prefab = Resources.Load("Transportes/KibeTunado") as GameObject;
    }

    public override void Start()
    {
        var collider = (CapsuleCollider)this.GetComponent(typeof(CapsuleCollider));
        collider.center = new Vector3(-0.13f, -0.47f, 0);
        collider.radius = 0.4f;
        collider.height = 1.85f;
        meshTransporte = (GameObject)Instantiate(prefab, this.transform.position, Quaternion.identity);
        meshTransporte.transform.parent = this.transform;
        {
            var posicao = meshTransporte.transform.position;
            // Mesh nudged 0.02 right and 0.78 down from the controller's origin.
            posicao.x = meshTransporte.transform.position.x + 0.02f;
            meshTransporte.transform.position = posicao;
            posicao.y = meshTransporte.transform.position.y - 0.78f;
            meshTransporte.transform.position = posicao;
        }
        // Initial upward kick of 400 when the vehicle appears.
        GetComponent<Rigidbody>().AddForce(Vector3.up * 400);
        baseOffset = new Vector3(0, -1.6f, 0);
        // Child lookups by exact name; the prefab must contain "fogo1", "fogo2" and "Explosao".
        fogo1 = (TrailRenderer) meshTransporte.transform.FindChild("fogo1").GetComponent(typeof(TrailRenderer));
        fogo2 = (TrailRenderer)meshTransporte.transform.FindChild("fogo2").GetComponent(typeof(TrailRenderer));
        explosao = meshTransporte.transform.FindChild("Explosao").gameObject;
        base.Start();
    }

    /// <summary>
    /// Climbing state: trails on, engine at full volume and lower pitch 0.75.
    /// </summary>
    public override void LiberarFogo()
    {
        fogo1.enabled = true;
        fogo2.enabled = true;
        meshTransporte.GetComponent<AudioSource>().volume = 1;
        meshTransporte.GetComponent<AudioSource>().pitch =0.75f;
    }

    /// <summary>
    /// Idle state: trails off, half volume, pitch 0.9.
    /// </summary>
    public override void DesligarFogo()
    {
        fogo1.enabled = false;
        fogo2.enabled = false;
        meshTransporte.GetComponent<AudioSource>().volume = 0.5f;
        meshTransporte.GetComponent<AudioSource>().pitch = 0.9f;
    }

    public override void Animar()
    {
        meshPersonagem.GetComponent<Animation>().Play("no_kibe_tunado");
    }

    protected override void Pular()
    {
        // Ground test at the body's own position.
        if (this.NoChao(this.transform.position))
        {
            tempoDoTouch = 0;
            subir = true;
            LiberarFogo();
        }
    }

    public override void Morrer()
    {
        // Goes through PararDeSubir so the trails and engine sound also drop to idle, then levels
        // the z tilt at once.
        PararDeSubir();
        {
            var rotacao = this.transform.rotation;
            Vector3 angulos = rotacao.eulerAngles;
            angulos.z = 0;
            rotacao.eulerAngles = angulos;
            this.transform.rotation = rotacao;
        }
        // Unparented so the explosion no longer follows the vehicle. The clip plays where the
        // vehicle is, at volume 0.75.
        explosao.transform.parent = null;
        AudioSource.PlayClipAtPoint(explosao.GetComponent<AudioSource>().clip, transform.position,0.75f);
        // Emits the explosion's particles once.
        explosao.GetComponent<ParticleEmitter>().Emit();
    }

    public override void PararDeSubir()
    {
        // Single exit from climbing; clears the flag and the fire effects together.
        subir = false;
        DesligarFogo();
    }

    public override void Update()
    {
        if (controlavel)
        {
            if (this.GetInputDown())
            {
                this.Pular();
            }
            if(subir)
            {
                var rotacao = new Quaternion();
                Vector3 angulos = rotacao.eulerAngles;
                // Steeper climbing tilt than the cloud vehicle: 75 degrees, eased at 4 times
                // deltaTime.
                angulos.z = 75;
                rotacao.eulerAngles = angulos;
                this.transform.rotation = Quaternion.Lerp(this.transform.rotation,
                rotacao, Time.deltaTime * 4);
            }
            
        }

        // Runs even when not controllable, so release always ends a climb.
        if(this.GetInputUp() && subir)
        {
            this.PararDeSubir();
        }

        if (!subir)
        {
            // eulerAngles.z is 0..360, so any leftover tilt is eased back to 0.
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
                // Lift of 120 per step until upward speed hits 20; the cap then calls
                // PararDeSubir, which also shuts the trails.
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

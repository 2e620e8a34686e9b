/*
 * Cloud vehicle: Start loads the model from Resources, parents it one unit below the player and
 * finds the scene object named Brilho, which Morrer detaches and fires as a burst of particles and
 * sound. Flight uses the same lift and input-driven descent as NaveMamilosController.
 */
using UnityEngine;
using System;

[Serializable]
public class NuvemController : PlayerController
{
    GameObject brilho;

    public override void Start()
    {
        CapsuleCollider cc = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
        cc.center = new Vector3(0.12f, -0.42f, 0f);
        cc.radius = 0.4f;
        cc.height = 2.33f;

        GameObject resource = Resources.Load("Transportes/Nuvem") as GameObject;
        meshTransporte = (GameObject)Instantiate(resource, transform.position, Quaternion.identity);
        meshTransporte.transform.parent = transform;

        Vector3 posicao = meshTransporte.transform.position;
        posicao.y = posicao.y - 1;
        meshTransporte.transform.position = posicao;

        // GameObject.Find searches the whole scene by name, not only this object's children.
        brilho = GameObject.Find("Brilho").gameObject;

        base.Start();
    }

    public override void Animar()
    {
        meshPersonagem.GetComponent<Animation>().CrossFade("na_nuvem"); 
    }

    public override void Update()
    {
        // Animation speed grows with forward speed, e.g. 10 units/s gives 10/10 + 0.5 = 1.5; the
        // cloud's sound reaches full volume at height 12.
        meshPersonagem.GetComponent<Animation>()["na_nuvem"].speed = GetComponent<Rigidbody>().velocity.x / 10 + 0.5f;
        meshTransporte.GetComponent<AudioSource>().volume = transform.position.y / 12;
    }

    public override void FixedUpdate()
    {
        GetComponent<Rigidbody>().AddForce(Vector3.up * 90);
        if(controlavel && GetInput()) VoarBaixo ();
    }

    public override void Morrer()
    {
        if (brilho)
        {
            brilho.transform.parent = null;
            AudioSource.PlayClipAtPoint(brilho.GetComponent<AudioSource>().clip, transform.position);
            brilho.GetComponent<ParticleEmitter>().Emit();
        }
    }

    private void VoarBaixo()
    {
		if(transform.position.y > 1.5f) GetComponent<Rigidbody>().AddForce(Vector3.down * 90);
    }
}

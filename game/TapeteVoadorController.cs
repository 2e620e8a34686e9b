/*
 * Flying carpet vehicle: Start resizes the capsule collider, loads the carpet model from
 * Resources, lowers it one unit and turns it to 90 degrees about the vertical axis. FixedUpdate
 * gives lift on input and brakes falls, and Update ties animation speed and sound volume to
 * velocity and height.
 */
using UnityEngine;
using System;

[Serializable]
public class TapeteVoadorController : PlayerController
{
	public override void Start()
	{
        CapsuleCollider colisor = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
        colisor.center = new Vector3(0f, -0.26f, 0f);
        colisor.radius = 0.3f;
        colisor.height = 1.78f;

        GameObject resource = Resources.Load("Transportes/TapeteVoador") as GameObject;
        meshTransporte = (GameObject)Instantiate(resource, transform.position, Quaternion.identity);
		meshTransporte.transform.parent = transform;

		Vector3 posicao = meshTransporte.transform.position;
		posicao.y = posicao.y - 1;
		meshTransporte.transform.position = posicao;
		Quaternion rotacao = meshTransporte.transform.rotation;
		Vector3 angulos = rotacao.eulerAngles;
		angulos.y = 90;
		rotacao.eulerAngles = angulos;
		meshTransporte.transform.rotation = rotacao;
		base.Start();
	}
	
	public override void Animar()
	{
		meshPersonagem.GetComponent<Animation>().CrossFade("no_tapete"); 
	}
	
	public override void FixedUpdate()
	{
        if (controlavel && GetInput()) Voar();
        // Any downward velocity gets a 30-unit upward push, so the carpet sinks slowly instead of
        // dropping, with or without input.
        if (GetComponent<Rigidbody>().velocity.y < 0) GetComponent<Rigidbody>().AddForce(Vector3.up * 30);
	}
	
	public override void Update()
	{
		meshTransporte.GetComponent<Animation>()["voando"].speed = GetComponent<Rigidbody>().velocity.x /10 + 0.5f;
		meshPersonagem.GetComponent<Animation>()["no_tapete"].speed = GetComponent<Rigidbody>().velocity.x / 10 + 0.5f;
       meshTransporte.GetComponent<AudioSource>().volume = transform.position.y / 12;
	}

    private void Voar()
    {
        // Lift is applied only below height 11, which caps how high input can raise the carpet.
        if (transform.position.y < 11) GetComponent<Rigidbody>().AddForce(Vector3.up * 80);
    }
}

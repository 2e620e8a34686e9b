/*
 * Moves portao to y 7 when a collider enters the trigger and back to y 4 on exit.
 */
using UnityEngine;

public class PortaoTeste : MonoBehaviour {

	public Transform portao;

	public void OnTriggerEnter(Collider c){
		Vector3 posicao = portao.position;
		posicao.y = 7;
		portao.position = posicao;
	}

	public void OnTriggerExit(Collider c){
		Vector3 posicao = portao.position;
		posicao.y = 4;
		portao.position = posicao;
	}

}

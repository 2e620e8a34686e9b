/*
 * Falling platform: one second after the Player first touches it, its Rigidbody gets gravity and
 * stops being kinematic.
 */
using UnityEngine;
using System.Collections;

public class Plataformas : MonoBehaviour {

	bool ativou;

	public void OnCollisionEnter(Collision c){
		if (c.gameObject.tag == "Player")
			StartCoroutine(Ativar());
	}

	public IEnumerator Ativar(){
		// ativou keeps later touches from starting another fall.
		if (ativou) yield break;
                
		ativou = true;
                
		yield return new WaitForSeconds (1);
                
		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<Rigidbody>().isKinematic = false;
	}

}

/*
 * Pushes any colliding Rigidbody up with a force of 1200.
 */
using UnityEngine;

public class Mola : MonoBehaviour {


	public void OnCollisionEnter(Collision c){
		if (c.collider.gameObject.GetComponent<Rigidbody>())
			c.collider.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 1200);
	}

}

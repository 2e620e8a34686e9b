/*
 * Empty component whose Start and OnGUI callbacks do nothing.
 */
using UnityEngine;

public class VungleTeste : MonoBehaviour {
	void Start () {

	}

	void OnGUI(){

	}

}

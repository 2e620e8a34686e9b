/*
 * Side-view camera follow: x snaps to the target plus 2 each frame, while y eases toward the
 * target's height plus 1 unless travada is set.
 */
using UnityEngine;

public class CameraPlataforma : MonoBehaviour {

	public Rigidbody alvo;
	public bool travada = false;
	float alvoLastY = 0;

	public void Start(){
		alvoLastY = alvo.transform.position.y;
	}

	public void LateUpdate(){
		if (alvo){
			transform.position = new Vector3(alvo.transform.position.x + 2, transform.position.y, transform.position.z);
			
			if (!travada){
				float factor = 2;
				
				// Falling faster than 20 raises the lerp factor from 2 to 10 so the camera keeps
				// up.
				if (alvo.velocity.y < -20) factor = 10;
				
				transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, alvo.transform.position.y + 1, transform.position.z), Time.deltaTime * factor);
				
			}
		}
	}

}

/*
 * Spins the barrel animation up while the linked ArmaCamelo is firing and winds it down, with
 * smoke, when firing stops, tying sound volume and pitch to the spin speed. Update picks a
 * coroutine each frame: Girar ramps animation speed from 0.1 up to 1, and PararDeGirar lowers it
 * to 0, then stops the animation and sound. The parando flag keeps a second wind-down from
 * starting while one is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class Minigun : MonoBehaviour {
	public Transform canos;
	public ArmaCamelo armaCamelo;
	public ParticleEmitter fumaca;
	bool parando;
	
	public virtual void Start() {
		armaCamelo = ((ArmaCamelo)(gameObject.GetComponent(typeof(ArmaCamelo))));
	}
	
	public virtual void Update() {
		if (armaCamelo.EstaAtiva()) {
			if ( ( (armaCamelo.GetNumTiros() > 0) && !(canos.GetComponent<Animation>().IsPlaying("minigun")) ) ) {
				StartCoroutine(Girar());
			} else if ( ( (armaCamelo.GetNumTiros() == 0) && ( (!(parando) && canos.GetComponent<Animation>().IsPlaying("minigun")) ) ) ) {
				StartCoroutine(PararDeGirar());
			}
			if ( GetComponent<AudioSource>().isPlaying ) {
				// At full speed 1 the volume is 0.3 and the pitch 1.5; both fall as the barrels
				// slow.
				GetComponent<AudioSource>().volume = (canos.GetComponent<Animation>()["minigun"].speed * 0.3f);
				GetComponent<AudioSource>().pitch = (canos.GetComponent<Animation>()["minigun"].speed * 1.5f);
			}
		}
	}
	
	public virtual IEnumerator Girar() {
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().volume = 0;
		canos.GetComponent<Animation>()["minigun"].speed = 0.1f;
		canos.GetComponent<Animation>().Play("minigun");
		while (canos.GetComponent<Animation>()["minigun"].speed < 1) {
			canos.GetComponent<Animation>()["minigun"].speed = (canos.GetComponent<Animation>()["minigun"].speed + (1 * Time.deltaTime));
			yield return null;
		}
	}
	
	public virtual IEnumerator PararDeGirar() {
		parando = true;
		fumaca.emit = true;
		while (canos.GetComponent<Animation>()["minigun"].speed > 0) {
			// Winding down from speed 1 at 0.25 per second takes about four seconds.
			canos.GetComponent<Animation>()["minigun"].speed = (canos.GetComponent<Animation>()["minigun"].speed - (0.25f * Time.deltaTime));
			yield return null;
		}
		fumaca.emit = false;
		GetComponent<AudioSource>().volume = 0;
		canos.GetComponent<Animation>().Stop();
		GetComponent<AudioSource>().Stop();
		parando = false;
	}
	
	public virtual void Main() {
	}
	
}

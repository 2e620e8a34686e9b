/*
 * Each frame adds velEscala per second to every scale axis and velAlfa per second to the
 * material's alpha, skipping any rate that is zero.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class AnimarEscalaEAlfa : MonoBehaviour {
	public float velEscala;
	public float velAlfa;
	
	public virtual void Update() {
		if ( (velEscala != 0) ) {
			transform.localScale = (transform.localScale + (Vector3.one * velEscala) * Time.deltaTime);
		}
		if ( (velAlfa != 0) ) {
			// The new alpha is the current alpha plus rate times frame time, with no bound
			// applied.
			float alfa = (GetComponent<Renderer>().material.color.a + (velAlfa * Time.deltaTime));
			Color cor = GetComponent<Renderer>().material.color;
			cor.a = alfa;
			GetComponent<Renderer>().material.color = cor;
		}
	}
	
	public virtual void Main() {
	}
	
}

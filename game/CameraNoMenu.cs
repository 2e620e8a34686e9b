/*
 * Gives a camera a small idle sway and coroutine-driven zooms, and can put it back as it started.
 * Awake records position, rotation and field of view; Update sways the camera until Finalizar sets
 * finalizou, restores those recorded values and destroys this component. ZoomIn and ZoomOut are
 * coroutines, so a caller starts them with StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class CameraNoMenu : MonoBehaviour {
	public float wiggleRate;
	public float wiggleMagnitude;
	Vector3 posicaoInicial;
	Quaternion rotacaoInicial;
	float fovInicial;
	bool finalizou;
	int dir;
	bool zoom;
	
	public CameraNoMenu() {
		wiggleRate = 5f;
		wiggleMagnitude = 0.0005f;
		dir = 1;
		zoom = true;
	}
	public virtual void Awake() {
		posicaoInicial = transform.position;
		rotacaoInicial = transform.rotation;
		fovInicial = GetComponent<Camera>().fieldOfView;
	}
	
	public virtual void Update() {
		if (!(finalizou)) {
			// Three sine waves at rate, 0.75×rate and 0.6×rate on up, forward and right keep the
			// axes out of step; with the defaults each step is at most 0.0005 units.
			transform.Translate(Vector3.up * (Mathf.Sin(wiggleRate * Time.time) * wiggleMagnitude));
			transform.Translate(Vector3.forward * (Mathf.Sin(wiggleRate * 0.75f * Time.time) * wiggleMagnitude));
			transform.Translate(Vector3.right * (Mathf.Sin(wiggleRate * 0.6f * Time.time) * wiggleMagnitude));
		}
	}
	
	public virtual IEnumerator ZoomIn() {
		// Narrows 20 degrees per second until the view is 30 or less, then sets the pitch to 5
		// degrees.
		while (GetComponent<Camera>().fieldOfView > 30) {
			GetComponent<Camera>().fieldOfView = (GetComponent<Camera>().fieldOfView - (Time.deltaTime * 20));
			yield return null;
		}
		Quaternion rotacao = GetComponent<Camera>().transform.rotation;
		Vector3 angulos = rotacao.eulerAngles;
		angulos.x = 5;
		rotacao.eulerAngles = angulos;
		GetComponent<Camera>().transform.rotation = rotacao;
	}
	
	public virtual IEnumerator ZoomOut() {
		while (GetComponent<Camera>().fieldOfView < 40) {
			GetComponent<Camera>().fieldOfView = (GetComponent<Camera>().fieldOfView + (Time.deltaTime * 20));
			yield return null;
		}
	}
	
	public virtual void Finalizar() {
		finalizou = true;
		transform.position = posicaoInicial;
		transform.rotation = rotacaoInicial;
		GetComponent<Camera>().fieldOfView = fovInicial;
		Destroy(this);
	}
	
	public virtual void Main() {
	}
	
}

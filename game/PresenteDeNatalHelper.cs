/*
 * Shows a one-second floating reward label, with a coin or emerald icon, above the player.
 * MostrarMoedas and MostrarEsmeraldas set the icon, colour and text, copy the text to the shadow,
 * emit particles and start Desativar, which hides everything after one second. While the text is
 * shown, Update keeps the helper one unit above the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PresenteDeNatalHelper : MonoBehaviour {
	public GameObject quadEsmeraldas;
	public GameObject quadMoedas;
	public TextMesh texto3d;
	public TextMesh sombraTexto3d;
	public ParticleEmitter particulas;
	private GameObject jogador;
	
	public virtual void Start() {
		jogador = GameObject.FindGameObjectWithTag("Player");
	}
	
	public virtual void Update() {
		if ( texto3d.gameObject.activeInHierarchy && jogador ) {
			gameObject.transform.position = jogador.transform.position + new Vector3(0, 1, 0);
		}
	}
	
	public virtual void MostrarMoedas(int moedas) {
		quadMoedas.SetActive(true);
		texto3d.color = Color.yellow;
		// The "0,0" format adds group separators, so 10000 shows with a separator after the 10.
		texto3d.text = "+" + moedas.ToString("0,0");
		sombraTexto3d.text = texto3d.text;
		texto3d.gameObject.SetActive(true);
		particulas.Emit();
		StartCoroutine(Desativar());
	}
	
	public virtual void MostrarEsmeraldas(int esmeraldas) {
		quadEsmeraldas.SetActive(true);
		texto3d.color = Color.green;
		texto3d.text = "+" + esmeraldas;
		sombraTexto3d.text = texto3d.text;
		texto3d.gameObject.SetActive(true);
		particulas.Emit();
		StartCoroutine(Desativar());
	}
	
	public virtual IEnumerator Desativar() {
		yield return new WaitForSeconds(1);
		quadEsmeraldas.SetActive(false);
		quadMoedas.SetActive(false);
		texto3d.text = string.Empty;
		sombraTexto3d.text = string.Empty;
		texto3d.gameObject.SetActive(false);
	}
	
	public virtual void Main() {
	}
	
}

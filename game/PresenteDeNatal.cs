/*
 * A gift pickup that pays the player a random number of coins or emeralds, saves it and shows the
 * amount through a helper. Awake builds four offsets, one per quarter of the texture, and OnEnable
 * picks one for the look. Start forces the item type to INDEFINIDO, the only type OnTriggerEnter
 * pays out, and unparents the helper so that deactivating the gift does not hide it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class PresenteDeNatal : ItemColetavel {
	private PlayerInfo playerInfo;
	public PresenteDeNatalHelper helper;
	public MeshRenderer mesh;
	private Vector2[] uvOffsets;
	
	public override void Awake() {
		uvOffsets = new Vector2[4];
		uvOffsets[0] = new Vector2(0, 0);
		uvOffsets[1] = new Vector2(0, 0.5f);
		uvOffsets[2] = new Vector2(0.5f, 0.5f);
		uvOffsets[3] = new Vector2(0.5f, 0);
	}
	
	public virtual void OnEnable() {
		base.OnEnable();
		// With integer bounds Random.Range excludes the upper one, so the index is 0 to 3.
		mesh.material.mainTextureOffset = uvOffsets[UnityEngine.Random.Range(0,4)];
	}
	
	public virtual void Start() {
		if ( (tipoDoItem != TipoItem.INDEFINIDO) ) {
			tipoDoItem = TipoItem.INDEFINIDO;
		}
		playerInfo = PlayerInfo.GetPlayerInfo();
		helper.transform.parent = null;
		helper.transform.position = Vector3.zero;
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider c) {
		if ( (c.gameObject.tag == "Player") ) {
			// coletado stops a second touch from paying again while the sound plays.
			if ( coletado ) yield break;
			if ( !playerStatus ) playerStatus = ((PlayerStatus)(c.gameObject.GetComponent(typeof(PlayerStatus))));
			if ( !playerStatus ) yield break;
			if ( ( playerStatus.Morrendo() || playerStatus.Revivendo() ) ) yield break;
			coletado = true;
			if ( GetComponent<AudioSource>() ) GetComponent<AudioSource>().Play();
			if ( filho ) filho.SetActive(false);
			if ( brilho ) brilho.SetActive(false);
			if ( gameObject.GetComponent<ParticleEmitter>() ) gameObject.GetComponent<ParticleEmitter>().Emit();
			if ( (tipoDoItem == TipoItem.INDEFINIDO) ) {
				SorteiaPremio();
				// Waiting for the clip's length lets the sound finish before the object is moved
				// away and deactivated.
				if ( GetComponent<AudioSource>() ) yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
				transform.position = new Vector3(0, -100, 0);
				gameObject.SetActive(false);
				yield break;
			}
		}
	}
	
	private void SorteiaPremio() {
		// Even odds: 0 draws coins and 1 draws emeralds.
		int sorteio = UnityEngine.Random.Range(0,2);
		if ( sorteio == 0 ) {
			SorteiaMoedas();
		} else if ( sorteio == 1 ) {
			SorteiaEsmeraldas();
		}
	}
	
	private void SorteiaMoedas() {
		int moedas;
		// The draw is 0 to 1000: below 700 gives 100, below 850 gives 500, below 930 gives 1000,
		// below 980 gives 2500, and 980–1000 gives 10000.
		int sorteio = UnityEngine.Random.Range(0,1001);
		if ( sorteio < 700 ) {
			moedas = 100;
		} else if ( sorteio < 850 ) {
			moedas = 500;
		} else if ( sorteio < 930 ) {
			moedas = 1000;
		} else if ( sorteio < 980 ) {
			moedas = 2500;
		} else {
			moedas = 10000;
		}
		playerInfo.AddMoedas(moedas);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false, false);
		if ( helper ) helper.MostrarMoedas(moedas);
	}
	
	private void SorteiaEsmeraldas() {
		int esmeraldas;
		int sorteio = UnityEngine.Random.Range(0,1001);
		// Only 1000 gives 25, 981–999 give 12, 931–980 give 5 and 831–930 give 2; anything at 830
		// or below falls back to a coin draw.
		if ( sorteio > 999 ) {
			esmeraldas = 25;
		} else if ( sorteio > 980 ) {
			esmeraldas = 12;
		} else if ( sorteio > 930 ) {
			esmeraldas = 5;
		} else if ( sorteio > 830 ) {
			esmeraldas = 2;
		} else {
			SorteiaMoedas();
			return;
		}
		playerInfo.AddEsmeraldas(esmeraldas);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false, false);
		if ( helper ) helper.MostrarEsmeraldas(esmeraldas);
	}
}

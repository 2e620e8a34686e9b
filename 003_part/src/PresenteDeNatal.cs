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
		// The four offsets each sit at 0 or 0.5 on both axes, one for each quarter of the texture.
		uvOffsets = new Vector2[4];
		ref Vector2 a4 = ref uvOffsets[0];
		a4 = new Vector2(0, 0);
		ref Vector2 b4 = ref uvOffsets[1];
		b4 = new Vector2(0, 0.5f);
		ref Vector2 c4 = ref uvOffsets[2];
		c4 = new Vector2(0.5f, 0.5f);
		ref Vector2 d4 = ref uvOffsets[3];
		d4 = new Vector2(0.5f, 0);
	}
	
	public virtual void OnEnable() {
		base.OnEnable();
		// Integer Range excludes the upper bound, so 0..3 covers every offset.
		mesh.material.mainTextureOffset = uvOffsets[UnityEngine.Random.Range(0,4)];
	}
	
	public virtual void Start() {
		// Forces INDEFINIDO so that collection always takes the random-prize branch.
		if ( (tipoDoItem != TipoItem.INDEFINIDO) ) {
			tipoDoItem = TipoItem.INDEFINIDO;
		}
		playerInfo = PlayerInfo.GetPlayerInfo();
		// Detaching the helper keeps it active after this gift is deactivated, so its popup can
		// still finish.
		helper.transform.parent = null;
		helper.transform.position = Vector3.zero;
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider c) {
		if ( (c.gameObject.tag == "Player") ) {
			// coletado blocks a second collection while this coroutine waits for the sound to
			// finish.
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
				// Waits for the clip to end before deactivating, because deactivating the object
				// would cut the sound off.
				if ( GetComponent<AudioSource>() ) yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
				transform.position = new Vector3(0, -100, 0);
				gameObject.SetActive(false);
				yield break;
			}
		}
	}
	
	private void SorteiaPremio() {
		// Range(0,2) yields 0 or 1, giving coins and gems an even chance.
		int o = UnityEngine.Random.Range(0,2);
		if ( (o == 0) ) {
			SorteiaMoedas();
		} else if ( (o == 1) ) {
			SorteiaEsmeraldas();
		}
	}
	
	private void SorteiaMoedas() {
		int n = default(int);
		// Draws from 1001 values (0..1000): 100 coins ≈70%, 500 ≈15%, 1000 ≈8%, 2500 ≈5%, 10000
		// ≈2% (21 values).
		int i1 = UnityEngine.Random.Range(0,1001);
		if ( (i1 < 700) ) {
			n = 100;
		} else if ( (i1 < 850) ) {
			n = 500;
		} else if ( (i1 < 930) ) {
			n = 1000;
		} else if ( (i1 < 980) ) {
			n = 2500;
		} else {
			n = 10000;
		}
		playerInfo.AddMoedas(n);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false, false);
		if ( helper ) helper.MostrarMoedas(n);
	}
	
	private void SorteiaEsmeraldas() {
		int n2 = default(int);
		// Only 1000 gives 25 gems; 981–999 gives 12, 931–980 gives 5 and 831–930 gives 2. The 831
		// values from 0 to 830 fall back to a coin draw.
		int i12 = UnityEngine.Random.Range(0,1001);
		if ( (i12 > 999) ) {
			n2 = 25;
		} else if ( (i12 > 980) ) {
			n2 = 12;
		} else if ( (i12 > 930) ) {
			n2 = 5;
		} else if ( (i12 > 830) ) {
			n2 = 2;
		} else {
			SorteiaMoedas();
			return;
		}
		playerInfo.AddEsmeraldas(n2);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(false, false);
		if ( helper ) helper.MostrarEsmeraldas(n2);
	}
}

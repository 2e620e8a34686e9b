/*
 * Holds a camel part's data (name, code, value, level, type) and declares virtual hooks whose base
 * versions do nothing and return false, null or zero, so callers can treat any part through this
 * type.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ParteCamelo : MonoBehaviour {
	public string nome;
	public string cod;
	public int valor;
	public int nivel;
	public TipoDeParteCamelo tipo;

	// Hooks of a part with a weapon (ArmaCamelo overrides them); an armour or special part has none.
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void OnDestroy() {}
	public virtual void Ativar() {}
	public virtual void Desativar() {}
	public virtual bool EstaAtiva() { return false; }
	public virtual GameObject GetProjetil() { return null; }
	public virtual int GetNumTiros() { return 0; }
	public virtual int GetMaxTiros() { return 0; }
	/// <summary>
	/// The base coroutines end with yield break, so a StartCoroutine on them finishes at once
	/// without waiting a frame.
	/// </summary>
	public virtual IEnumerator Atirar(GameObject alvo) { yield break; }
	public virtual IEnumerator Recarregar() { yield break; }
	public virtual float GetTempoRestanteParaCarregar() { return 0; }
	public virtual int GetTempoParaCarregar() { return 0; }
}

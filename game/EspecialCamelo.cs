using UnityEngine;

// Classe que administra os status do especial do Camelo
[System.Serializable]
public class EspecialCamelo : ParteCamelo {
	public MonoBehaviour classeEspecial;

	/// <summary>
	/// Only the referenced component is switched, and the GameObject stays active.
	/// </summary>
	public virtual void DesativaEspecial(){
		classeEspecial.enabled = false;
	}

	public virtual void AtivarEspecial(){
		classeEspecial.enabled = true;
	}
}

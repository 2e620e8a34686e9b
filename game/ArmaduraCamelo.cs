using UnityEngine;

// Classe que administra os status da armadura do Camelo
[System.Serializable]
public class ArmaduraCamelo : ParteCamelo {
	// Resistencia adicional a armadura
	public int resistencia;
	// Material que será usado no camelinho
	public Material materialDaArmadura;
}

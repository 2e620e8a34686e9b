using UnityEngine;

/// <summary>
/// Keys used to ask CameloBlindado for the prefab of each slot.
/// </summary>
public enum TipoDeParteCamelo{
	ARMA, ARMADURA, ESPECIAL
}

[System.Serializable]
public class ParteCamelo : MonoBehaviour {
	public string nome;
	public string cod;
	public int valor;
	public int nivel;
	public TipoDeParteCamelo tipo;
}

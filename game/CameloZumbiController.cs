using UnityEngine;

[System.Serializable]
public class CameloZumbiController : CameloController {

	/// <summary>
	/// Set here so Awake can copy it into resistencia.
	/// </summary>
	private int maxResistencia = 4;
	private int resistencia;
	private SkinnedMeshRenderer mesh;

	#region Métodos básicos

	public override void Awake () {
		
		camelo = Resources.Load("Transportes/CameloZumbi") as GameObject;
		resistencia = maxResistencia;
		
	}
	
	public override void Start () {
		
		base.Start();
		mesh = meshTransporte.transform.FindChild ("camelo").GetComponent (typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		// Each resistance level shows its own texture offset: 4 uses (0, 0.5), 3 uses (0, 0), 2
		// uses (0.5, 0) and 1 uses (0.5, 0.5).
		mesh.material.mainTextureOffset = new Vector2 (0, 0.5f);
		
	}

	#endregion

	#region Métodos para sistema de resistência

	public override int GetResistencia () {
		return resistencia;
	}
	
	public override void PerdeResistencia () {
		resistencia--;
		AtualizarTextura ();
	}

	/// <summary>
	/// Atualiza textura do camelo zumbi com base em sua resistência.
	/// Usado após ter perdido/ganhado resistência.
	/// </summary>
	private void AtualizarTextura () {
		// Values of zero or below keep the last offset.
		switch(resistencia){
		case 3:
			mesh.material.mainTextureOffset = new Vector2 (0, 0);
			break;
		case 2:
			mesh.material.mainTextureOffset = new Vector2 (0.5f, 0);
			break;
		case 1:
			mesh.material.mainTextureOffset = new Vector2 (0.5f, 0.5f);
			break;
		}
	}

	/// <summary>
	/// Obtém a resistência máxima que este camelo pode ter. 
	/// </summary>
	/// <returns>Resistência máxima.</returns>
	public override int GetMaxResistencia () {
		return maxResistencia;
	}

	#endregion

	#region Outros métodos

	public override void Morrer () {
		if (cameloRagdoll) 
			(cameloRagdoll.FindChild ("camelo").GetComponent (typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer).material = mesh.material;
		base.Morrer ();
	}
	
	#endregion
	
}

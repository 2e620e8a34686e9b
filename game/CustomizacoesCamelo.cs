/*
 * In Awake, reads the weapon, armor and special prefabs from CameloBlindado and applies them to
 * this camel. The weapon and special are instantiated as children, of slotArma and of this object.
 * The armor is not instantiated: its resistance and material are read straight from the prefab's
 * component. The material goes onto meshCamelo.
 */
using UnityEngine;

[System.Serializable]
public class CustomizacoesCamelo : MonoBehaviour {
	public Transform slotArma;
	public SkinnedMeshRenderer meshCamelo;

	private ArmaCamelo arma;
	private EspecialCamelo especialCamelo;
	private ArmaduraCamelo armadura;
	// Use this for initialization
	public virtual void Awake () {
		SetArma(CameloBlindado.GetCameloBlindado().GetPartePrefab (TipoDeParteCamelo.ARMA));
		SetAndGetResistencia(CameloBlindado.GetCameloBlindado().GetPartePrefab(TipoDeParteCamelo.ARMADURA));
		SetEspecial(CameloBlindado.GetCameloBlindado().GetPartePrefab(TipoDeParteCamelo.ESPECIAL));
	}

	/// <summary>
	/// Valid only after Awake or SetAndGetResistencia has set armadura.
	/// </summary>
	public virtual int GetResistencia(){
		return armadura.resistencia;
	}

	public virtual int SetAndGetResistencia(GameObject prefabArmadura){
		armadura = (ArmaduraCamelo)prefabArmadura.GetComponent (typeof(ArmaduraCamelo));
		// sharedMaterial assigns the material without creating a per-renderer copy.
		meshCamelo.sharedMaterial = armadura.materialDaArmadura;
		return armadura.resistencia;
	}


	public virtual void SetArma(GameObject prefabArma){
		// aloca a arma que estava no qualario na mão do camelo
		GameObject novaArma = (GameObject)Instantiate(prefabArma, slotArma.position, slotArma.rotation);
		// Parenting keeps the weapon following the slot as the camel moves.
		novaArma.transform.parent = slotArma;
		
		arma = (ArmaCamelo)novaArma.GetComponent(typeof(ArmaCamelo));
	}

	public virtual ArmaCamelo GetArma(){
		return arma;
	}

	public virtual void SetEspecial(GameObject prefabEspecial){
		GameObject novoEspecial = (GameObject)Instantiate(prefabEspecial, transform.position, transform.rotation);
		novoEspecial.transform.parent = transform;

		especialCamelo = (EspecialCamelo)novoEspecial.GetComponent(typeof(EspecialCamelo));
	}
}

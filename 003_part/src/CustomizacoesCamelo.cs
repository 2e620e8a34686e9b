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
		// Weapon and special are instantiated from the prefabs. The armour prefab is only read for
		// its resistance and material.
		SetArma(CameloBlindado.GetCameloBlindado().GetPartePrefab (TipoDeParteCamelo.ARMA));
		SetAndGetResistencia(CameloBlindado.GetCameloBlindado().GetPartePrefab(TipoDeParteCamelo.ARMADURA));
		SetEspecial(CameloBlindado.GetCameloBlindado().GetPartePrefab(TipoDeParteCamelo.ESPECIAL));
	}

	public virtual int GetResistencia(){
		return armadura.resistencia;
	}

	public virtual int SetAndGetResistencia(GameObject _a){
		armadura = (ArmaduraCamelo)_a.GetComponent (typeof(ArmaduraCamelo));
		// sharedMaterial assigns the armour's material directly, without creating a per-renderer
		// copy.
		meshCamelo.sharedMaterial = armadura.materialDaArmadura;
		return armadura.resistencia;
	}


	public virtual void SetArma(GameObject _a){
		// aloca a arma que estava no qualario na mão do camelo
		GameObject newA = (GameObject)Instantiate(_a, slotArma.position, slotArma.rotation);
		// Parenting to slotArma makes the weapon follow the hand as the camel animates.
		newA.transform.parent = slotArma;
		
		arma = (ArmaCamelo)newA.GetComponent(typeof(ArmaCamelo));
	}

	public virtual ArmaCamelo GetArma(){
		return arma;
	}

	public virtual void SetEspecial(GameObject _e){
		GameObject newE = (GameObject)Instantiate(_e, transform.position, transform.rotation);
		newE.transform.parent = transform;

		especialCamelo = (EspecialCamelo)newE.GetComponent(typeof(EspecialCamelo));
	}
}

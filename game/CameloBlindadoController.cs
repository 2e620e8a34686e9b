/*
 * Controls the armored camel, a variant of the camel controller. Awake stores the static instance,
 * picks the armored prefab and records the distance travelled so far. Start reads the resistance
 * and weapon from the CustomizacoesCamelo component on the spawned mesh and activates the weapon.
 * Morrer plays the explosion and reports the distance covered since Awake to CameloBlindado.
 */
using UnityEngine;

[System.Serializable]
public class CameloBlindadoController : CameloController {

	private int resistencia;
	private CustomizacoesCamelo customizacao;
	
	private CameloBlindado cameloBlindado;
	
	private int distanciaInicial;

	GameObject explosao;

	[System.NonSerialized]
	private static CameloBlindadoController instance;
	public static CameloBlindadoController GetInstance() { return instance; }
	
	public override void Awake () {
		instance = this;
		// This replaces the base Awake, so base.Start instantiates this prefab instead of the
		// plain camel.
		camelo = Resources.Load("Transportes/CameloBlindado") as GameObject;
		cameloBlindado = CameloBlindado.GetCameloBlindado();
		distanciaInicial = PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetDistanciaPercorridaEmInt();
		
	}
	
	public override void Start () {
		// base.Start must run first because it creates meshTransporte, which the following lines
		// read.
		base.Start();
		customizacao = meshTransporte.GetComponent(typeof(CustomizacoesCamelo)) as CustomizacoesCamelo;
		resistencia = customizacao.GetResistencia ();
		customizacao.GetArma().Ativar();
		explosao = meshTransporte.transform.FindChild ("Explosao").gameObject;

	}

	public override int GetResistencia(){
		return resistencia;
	}

	public override int GetMaxResistencia(){
		return customizacao.GetResistencia ();
	}
	
	public override void PerdeResistencia(){
		resistencia--;
	}
	
	public override void AddResistencia(){
		// This caps resistance at the customization value: with a maximum of 3 and resistencia at
		// 3, nothing changes.
		if(resistencia < GetMaxResistencia()) resistencia++;
	}
	
	public override ArmaCamelo GetArma(){
		return customizacao.GetArma();
	}

	public override void Morrer () {
		if (explosao) {
			// Detaching the explosion stops it from following this transform before its sound and
			// particles play.
			explosao.transform.parent = null;
			AudioSource.PlayClipAtPoint(explosao.GetComponent<AudioSource>().clip, transform.position, 0.75f);
			explosao.GetComponent<ParticleEmitter>().Emit();
		}

		// If the run counter reads 1500 now and read 1200 at Awake, then 300 is recorded.
		int distanciaCorridaPeloCameloBlindado = PlayerInfo.GetPlayerInfo().GetPlayerStatus().GetDistanciaPercorridaEmInt() - this.distanciaInicial;
		this.cameloBlindado.SetDistanciaCorrida (distanciaCorridaPeloCameloBlindado);
	}	
}

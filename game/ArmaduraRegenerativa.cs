/*
 * Each frame, while the shared CameloBlindadoController reports resistance below its maximum and
 * no cycle is running, starts a coroutine. The coroutine waits tempoParaRegenerar seconds, calls
 * AddResistencia once, plays a sound and, if particles are set, emits them for one second. The
 * static field holds the instance that awoke last and is cleared on destroy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArmaduraRegenerativa : MonoBehaviour {
	private CameloBlindadoController controller;
	private bool regenerando;

	public float tempoParaRegenerar = 15;
	private float tempoCorrido;

	public AudioClip som;
	public ParticleEmitter particulas;
	[System.NonSerialized]private static ArmaduraRegenerativa armaduraRegenerativa;

	// Use this for initialization
	public virtual void Awake(){
		armaduraRegenerativa = this;
	}

	public virtual void Start () {
		controller = CameloBlindadoController.GetInstance();
	}

	// Update is called once per frame
	public virtual void Update () {
		// regenerando is set on the coroutine's first run, before StartCoroutine returns, so later
		// frames never start a second cycle.
		if(controller && !regenerando && controller.GetResistencia() < controller.GetMaxResistencia()) StartCoroutine(Regenerar());
	}

	IEnumerator Regenerar(){
		regenerando = true;
		tempoCorrido = 0;
		while(tempoCorrido < tempoParaRegenerar){
			tempoCorrido += Time.deltaTime;
			yield return null;
		}
		// Clamps the overshoot of the last frame, e.g. 15.02 becomes 15, so GetTempoPorcentagem
		// ends at exactly 1.
		tempoCorrido = tempoParaRegenerar;
		controller.AddResistencia();
		AudioSource.PlayClipAtPoint(som, Vector3.zero);
		
		if(particulas){
			particulas.emit = true;
			yield return new WaitForSeconds(1);
			particulas.emit = false;
		}

		regenerando = false;
	}

	public virtual void OnDestroy(){
		armaduraRegenerativa = null;
	}

	public static ArmaduraRegenerativa GetInstance(){
		return armaduraRegenerativa;
	}

	// Get da porcentagem de regeneração completa
	public virtual float GetTempoPorcentagem () {
		// Example: 7.5 seconds of 15 gives 0.5.
		return tempoCorrido/tempoParaRegenerar;
	}
}

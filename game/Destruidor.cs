using UnityEngine;

[System.Serializable]
public class Destruidor : MonoBehaviour {
	public bool destruirCenario;
	
	private Obstaculo obstaculo;

	// quando toca em algum objeto:
	// Verifica se o objeto é Cenario, se for, o mesmo é destruido
	// Caso o objeto seja Moeda ou Esmerada, o objeto é desativado
	// Caso o tenha como pai um objeto a tag do pai é verificada, se for obstaculo o objeto paterno é desativado; caso não tenha pai, destrói o objeto
	public virtual void OnTriggerEnter(Collider c) {
		// Scenery is checked first. Without destruirCenario it passes untouched.
		if(c.gameObject.tag == "Cenario")
		{
			if(destruirCenario) DestruirObjetos(c.gameObject);
		}
		// desativa caixas surpresas ou moedas
		else if(c.gameObject.tag == "Moeda" || c.gameObject.tag == "Esmeralda" || c.gameObject.tag == "CaixaSurpresa" || c.gameObject.tag == "Latifa") c.gameObject.SetActive(false);
		else if (c.gameObject.tag == "Obstaculo")
		{
			// desativa os obstaculos que passaram pelo destruidor
			obstaculo = (Obstaculo)(c.gameObject.GetComponent(typeof(Obstaculo)));
			if(obstaculo) obstaculo.Desativar();
		}
		// verifica se tem como pai o gameobject obstaculo
		else if(c.gameObject.transform.parent)
		{
			// A child whose parent is not tagged Obstaculo is left alone. Only untagged objects
			// with no parent reach the destroy branch.
			if(c.gameObject.transform.parent.gameObject.tag == "Obstaculo")
			{
				// desativa os pais dos obstaculos que passaram pelo destruidor desativa os filhos e ativam o objeto pai 
				obstaculo = (Obstaculo)(c.gameObject.transform.parent.gameObject.GetComponent(typeof(Obstaculo)));
				if(obstaculo) obstaculo.Desativar();
			}
		}
		else DestruirObjetos(c.gameObject);
	}

	/// <summary>
	/// Only the direct parent and its hierarchy are destroyed, not a higher root.
	/// </summary>
	public virtual void DestruirObjetos(GameObject go){
		//verifica se o objeto tem pai, se tiver pai, destroi o pai
		Transform transPai = go.transform.parent;
		if(transPai) Destroy(transPai.gameObject);
		else Destroy(go);
	}
}

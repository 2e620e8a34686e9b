using UnityEngine;

[System.Serializable]
public class Cenario : MonoBehaviour {
	public TipoCenario tipoDoCenario;

	public GameObject[] objetosVariaveis;

	[System.NonSerialized]private static Cenario cenarioAtual;
	private bool ocultou;
	public bool variarRotacao;

	public int maxSorteio = 2;

	// lista os tipos de obstaculos que o qualario pode passar por baixo
	public GameObject[] obstaculosAltos;
	public GameObject[] obstaculosMedios;
	public GameObject[] obstaculosBaixos;

	public GameObject[] partesVariaveis;
	// lista um tipo de objeto ocultavel, Ex: parquimetros mexicanos
	public GameObject[] objetosOcultaveis;

	// retorna o cenário atual
	public static Cenario GetCenarioAtual(){
		return cenarioAtual;
	}

	/// <summary>
	/// The first scenery becomes current. A later one takes over only if its type differs and it is
	/// not CONEXAO, so connectors never become current.
	/// </summary>
	public virtual void Awake(){
		// caso o cenario atual seja null ou o cenario atual seja diferente do que foi passado, ele reseta os valores
		if(cenarioAtual == null) cenarioAtual = this;
		else if(tipoDoCenario != cenarioAtual.tipoDoCenario && tipoDoCenario != TipoCenario.CONEXAO) cenarioAtual = this;

	}
	// Use this for initialization
	public virtual void Start () {
		if(tipoDoCenario == TipoCenario.INDEFINIDO) Debug.LogError("Tipo de cenario indefinido");

		Resetar ();
	}

	public virtual void Resetar(){
		// somente, caso, esse cenario não tenha ocultado esses objetos ele varia os objetos variáveis
		if(!ocultou) VariarObjetos();

		// reativa os objetos que podem ser ocultados
		if(objetosOcultaveis.Length > 0) {
			foreach(GameObject go in objetosOcultaveis) go.SetActive(true);
		}

		// With zero or one part nothing is toggled, and a single part keeps its editor state.
		if(partesVariaveis.Length > 1) VariarParte();
	}

	// sorteia uma unica parte que será visualizada
	public virtual void VariarParte(){
		
		// desativa todas as partes variaveis
		foreach(GameObject go in partesVariaveis) go.SetActive(false);

		int sorteio = Random.Range(0, partesVariaveis.Length);

		partesVariaveis[sorteio].SetActive(true);
	}

	public virtual void OcultarObjetos(){
		ocultou = true;
		// desativa todos os objetos que podem variar
		if(objetosVariaveis != null)
		{
			foreach(GameObject go in objetosVariaveis) go.SetActive(false);
		}
	}

	// varia de forma aleatoria a visualização do elementos do cenario
	public virtual void VariarObjetos () {
		if(objetosVariaveis != null)
		{
			//sorteia se o objeto será ativado
			int sorteio;

			foreach(GameObject go in objetosVariaveis)
			{
				// sorteia variavel entre 0 e maxSorteio -1
				sorteio = Random.Range(0, maxSorteio);

				// se a variavel for igual a 1 o objeto será ativado
				if(sorteio == 1){
					// faz uma nova rotação
					if(variarRotacao)
					{
						// Only Y is replaced, 0 to 359 degrees, and X and Z are kept.
						int novaRotacao = Random.Range(0, 360);
						Quaternion rota = go.transform.rotation;
						
						var angulos = rota.eulerAngles;
						angulos.y = novaRotacao;
						rota.eulerAngles = angulos;
						go.transform.rotation = rota;
					}
					// ativa os objetos da lista
					go.SetActive(true);
				}
				// caso contrario desativa, caso esteja ativado
				else go.SetActive(false);
			}
		}
	}
}

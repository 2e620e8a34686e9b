using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// End-of-run results screen. Pages go PLACARES, then CONQUISTAS only if conquistas is non-null,
/// then CAMELO_BLINDADO only if the armoured camel gained progress.
/// </summary>
[System.Serializable]
public class TelaDePontos : MonoBehaviour {

	protected TelasFimDeJogo telaAtiva;

	#region Declarações relacionadas a pontuação do Camelo Blindado

	private CameloBlindado cameloBlindado;
	protected bool temProgressoCamelo = false;
	bool animandoProgresso = false;
	bool animouProgresso   = false;
	int distanciaCorridaPeloCameloBlindado;
	protected float experienciaCamelo;
	protected int nvCamelo;

	#endregion

	protected Placar[] placar;

	#region Declarações relacioandas a Sistema de Conquistas

	protected SistemaConquistas sistemaConquistas;
	protected Conquista[] conquistas;
	protected TextosConquistas textosConquistas;
	protected int recompensa = 0;
	
	#endregion

	/// <summary>
	/// Counts the pages left after the current one. Each optional page adds one, ProximaTela
	/// takes one away without going below zero, and TelaAnterior gives it back.
	/// </summary>
	protected int telasRestantes = 0;

	protected PlayerInfo playerInfo;

	#region Áudio
	
	private AudioClip audioProgressoDoCamelo;
	private AudioClip audioCameloLevelUp;
	private AudioSource trilhaSonora;

	#endregion

	protected bool mostrarInterface = false;
	protected string analyticsTag = "Tela de pontos";
	 
	public virtual void Awake () {

		// acrescenta componente SistemaConquistas
		sistemaConquistas = gameObject.AddComponent (typeof(SistemaConquistas)) as SistemaConquistas;
		textosConquistas = sistemaConquistas.GetTextosConquistas ();

		cameloBlindado = CameloBlindado.GetCameloBlindado ();

		placar = Placar.GetPlacarFinal ();

		telaAtiva = TelasFimDeJogo.PLACARES;

		trilhaSonora = GameManager.GetGameManager().musica;

	}

	public virtual IEnumerator Start () {

		#region Verifica se concluiu as conquistas e dá a recompensa ao jogador

		conquistas = sistemaConquistas.ChecarSeConquistou ();
		// Any non-null array counts as a conquest page, even an empty one, which pays zero.
		if( conquistas != null ) {

			// percorre a lista de conquistas concluídas e incrementa a recompensa 
			for(int i = 0, l = conquistas.Length; i < l; i++){
				recompensa = recompensa + conquistas[i].premio;
			}

			// consome 1 página da tela de pontos
			telasRestantes = telasRestantes + 1;

			// adiciona a recompensa ao jogador
			PlayerInfo.GetPlayerInfo().AddMoedas(recompensa);
		}

		#endregion

		#region Progresso do Camelo Blindado

		if(cameloBlindado.GetDistanciaCorrida() > 0){
			if(cameloBlindado.GetNivel() < ExperienciaCamelo.NivelMaximo()){
				// Level and experience are captured before the gain is added, so the animation
				// starts from the old values.
				nvCamelo = cameloBlindado.GetNivel();
				experienciaCamelo = cameloBlindado.GetExperiencia();
				// Reading the distance also zeroes it, so the same run is never credited twice.
				distanciaCorridaPeloCameloBlindado = cameloBlindado.GetDistanciaCorridaEZerar();
				cameloBlindado.AddExperiencia (distanciaCorridaPeloCameloBlindado);
				temProgressoCamelo = true;

				telasRestantes = telasRestantes + 1;

				// Applies the real level-ups, one per frame, and stops at the maximum level.
				while(cameloBlindado.GetExperiencia() >= ExperienciaCamelo.GetExperienciaNecessaria(cameloBlindado.GetNivel()+1)){
					cameloBlindado.SubirNivel();
					if(cameloBlindado.GetNivel() >= ExperienciaCamelo.NivelMaximo()){
						break;
					}
					yield return null;
				}
			}
			else{
				// At the maximum level the distance is thrown away so it does not pile up for
				// later.
				cameloBlindado.ZerarDistanciaCorrida();
			}
		}
		#endregion

		audioProgressoDoCamelo = Resources.Load("Audio/Interface/camelo_ganhando_xp") as AudioClip;
		audioCameloLevelUp = Resources.Load("Audio/Interface/camelo_level_up") as AudioClip;

		// Salva dados do jogador após as recompensas
		PlayerInfo.GetPlayerInfo().Salvar(true, true);

		if (trilhaSonora) {
			trilhaSonora.Stop();
			trilhaSonora.clip = Resources.Load("Audio/Interface/trilha_tela_de_pontos") as AudioClip;
			trilhaSonora.volume = 1;
			trilhaSonora.pitch  = 0.9f;
			trilhaSonora.loop   = false;
			trilhaSonora.Play();
		}

		// aguarda um pouquinho antes de mostrar a interface
		yield return new WaitForSeconds(1);
		mostrarInterface = true;
	}

	public virtual void ProximaTela () {

		// se a tela atual for de pontuações, então:
		if(telaAtiva == TelasFimDeJogo.PLACARES){
			// se o jogador conquistou alguma conquista, mostra em seguida
			if(conquistas != null){
				telaAtiva = TelasFimDeJogo.CONQUISTAS;
			}
			// senão, caso o jogador tenha feito progresso na experiência do camelo, mostra em seguida
			else if(temProgressoCamelo){
				telaAtiva = TelasFimDeJogo.CAMELO_BLINDADO;
			}
			// senão, já não tem mais mais próxima tela, então cancela a operação
			else {
				return;
			}
		} 
		// se a tela atual for a de conquistas, então:
		else if(telaAtiva == TelasFimDeJogo.CONQUISTAS){
			// caso o jogador tenha feito progresso na experiência do camelo, mostra em seguida
			if(temProgressoCamelo){
				telaAtiva = TelasFimDeJogo.CAMELO_BLINDADO;
			}
			// senão, já não tem mais mais próxima tela, então cancela a operação
			else {
				return;
			}
		} 

		Utilidades.SomDeClique();
		// se o jogador tiver progresso na experiência do camelo, inicia animação de ganho da experiência
		if(temProgressoCamelo && telaAtiva == TelasFimDeJogo.CAMELO_BLINDADO && !animouProgresso){
			StartCoroutine(AnimarProgressoDoCamelo());
		}

		if(telasRestantes > 0){
			telasRestantes--;
		}
	}
	
	public virtual void TelaAnterior (){
		if(telaAtiva == TelasFimDeJogo.CAMELO_BLINDADO){
			if(conquistas != null){
				telaAtiva = TelasFimDeJogo.CONQUISTAS;
			}
			else{
				telaAtiva = TelasFimDeJogo.PLACARES;
			}
		} else if(telaAtiva == TelasFimDeJogo.CONQUISTAS){
			telaAtiva = TelasFimDeJogo.PLACARES;
		}
		else {
			return;
		}
		telasRestantes++;
		Utilidades.SomDeClique();
	}

	public virtual IEnumerator AnimarProgressoDoCamelo(){
		animandoProgresso = true;

		yield return new WaitForSeconds(0.5f);

		if(audioProgressoDoCamelo)
			AudioSource.PlayClipAtPoint(audioProgressoDoCamelo, GameManager.GetCamera().transform.position + new Vector3(0,0,2));
		
		int progresso = distanciaCorridaPeloCameloBlindado;
		// The gain is spread over about 2 seconds: a distance of 300 gives 150 per second. The int
		// cast drops the fraction of each frame's step.
		float deltaProgresso = progresso/2f; // demorará 2s para chegar ao fim do progresso
		while(progresso > 0){
			// The displayed level stops rising once it reaches the maximum, even with progress
			// left.
			if(nvCamelo < ExperienciaCamelo.NivelMaximo()){
				experienciaCamelo = experienciaCamelo + (deltaProgresso * Time.deltaTime);
				progresso = (int)(progresso - (deltaProgresso * Time.deltaTime));
				
				// checando se subiu de nivel
				if(experienciaCamelo >= ExperienciaCamelo.GetExperienciaNecessaria(nvCamelo+1)){
					nvCamelo++;

					if(audioCameloLevelUp)
						AudioSource.PlayClipAtPoint(audioCameloLevelUp, GameManager.GetCamera().transform.position + new Vector3(0,0,2));
				}
			}
			else{
				break;
			}
			yield return null;
		}
	
		animandoProgresso = false;
		animouProgresso = true;
	}

	protected virtual bool AnimandoProgressoDoCamelo(){
		return animandoProgresso;
	}

	public virtual void TentarDeNovo(){
		Utilidades.SomDeClique();
		GameManager.SetTentarDeNovo(true);
		SceneManager.LoadScene("Anuncios");
	}

	public virtual void VoltarAoMenu(){
		Utilidades.SomDeClique();
		SceneManager.LoadScene("Anuncios");
	}

	public virtual void Main (){

	}
}

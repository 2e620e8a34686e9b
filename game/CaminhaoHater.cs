using UnityEngine;
using System.Collections;

/// <summary>
/// Follows the player along x at offset, closes in from 30 to 13, throws barrels, and after
/// IrEmbora drifts back to 30 and destroys itself.
/// </summary>
[System.Serializable]
public class CaminhaoHater : MonoBehaviour {
	// GameObjects que precisam ser instanciados
	public GameObject barril;
	public GameObject barrilVoador;
	
	// identifica o local de onde os barris são lançados
	public Transform barrilSpawnPoint;
	
	// permite visualizar corretamente as rodas do caminhao
	public Transform[] rodas;

	public ParticleEmitter poeira;

	// Usado para controlar a animação do Hater
	public Animation animacaoHater;

	// Barril que ele se debruça
	public GameObject barrilFixo;


	// efeitos de audio
	public AudioClip[] haterAmeacando;
	public AudioClip[] acertouQualario;
	public AudioClip[] haterSaindo;
	// script que ira acessar, os valores de posição do Qualario e quando o qualario intera com o Hater
	private GameObject jogador;
	private Rigidbody jogadorRigidbody;
	
	// quando falso, não é possivel lançar nenhum barril
	private bool podeLancar;
	
	// array que contem os barris a serem lançado
	private GameObject[] poolDeBarris;
	
	// controla o offset do caminhao em relação ao qualario
	private float offset = 30;
	// offset que o caminhão estara preso
	private float offsetFinal = 13;
	// offset final antes do hater sair de perto
	private float offsetIrEmbora = 30;
	
	private bool emPosicao;
	private float deltaX;

	private AudioSource audioS;

	// controla se o hater foi embora
	[System.NonSerialized]private static bool foiEmbora;

	// static que armazenara a instancia do CaminhaoHater
	[System.NonSerialized]private static CaminhaoHater instance;

	// Função estática que verifica se existe uma instancia do hater
	public static bool Instanciado(){
		return instance != null;
	}
	
	public static bool FoiEmbora(){
		return foiEmbora;
	}

	public static CaminhaoHater GetInstance(){
		return instance;
	}
	
	/// <summary>
	/// The last truck to wake becomes the instance. barril and barrilVoador are replaced by their
	/// scene copies, so one of each exists and is repositioned on every throw.
	/// </summary>
	public virtual void Awake () {
		instance = this;
		foiEmbora = false;
		jogador = GameObject.FindWithTag("Player");
		if(jogador) jogadorRigidbody = (Rigidbody)(jogador.GetComponent(typeof(Rigidbody)));

		audioS = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		// guarda os barris em um gameobject
		GameObject barris = new GameObject("Barris");
		
		// instancia o barril e ja pega o script
		barril = (GameObject)Instantiate(barril, Vector3.zero, Quaternion.identity);
		
		// Coloca os barris como filho do gameobject
		barril.transform.parent = barris.transform;
		
		// instancia o barril e ja pega o script
		barrilVoador = (GameObject)Instantiate(barrilVoador, Vector3.zero, Quaternion.identity);
		
		// Coloca os barris como filho do gameobject
		barrilVoador.transform.parent = barris.transform;

		barrilVoador.GetComponent<BarrilVoador>().SetSemAviso(true);
	}

	public virtual void OnEnable () {
		emPosicao = false;
		// offset goes back to 30 on each enable, so the approach restarts from the far position.
		offset = 30;
		// roda a animação de start
		animacaoHater.Play("idle");
	}
	
	/// <summary>
	/// Timeline from start: threat sound at 5 s, throwing allowed at 7 s, the player's reply at 8
	/// s.
	/// </summary>
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(5);
		Ameacar();
		
		yield return new WaitForSeconds(2);
		// permite o lançamento de barris e responder as gomex
		podeLancar = true;
		
		yield return new WaitForSeconds(1);
		FalasQualario.GetInstance().Falar(TipoDeFalaQualario.RESPONDER_HATER);
	}
	
	public virtual void Update () {
		// The approach and the exit progress only while the player moves faster than 2 on x. At 2
		// units/s, closing from 30 to 13 takes about 8.5 s.
		if (jogadorRigidbody.velocity.x > 2)
		{
			// verifica se foi chamando para ir embora
			if(foiEmbora)
			{
				if(!emPosicao) // verifica se a posição é diferente da definida entao ele anda de lado
				{
					if(offset < offsetIrEmbora) offset += 2 * Time.deltaTime;
					else {
						// Reached only after IrEmbora resets emPosicao, once offset is back at
						// offsetIrEmbora.
						emPosicao = true;
						this.gameObject.SetActive(false);
						Destroy (this.gameObject);
					}
				}
			}
			// caso não tenha ido embora
			else 
			{
				if(!emPosicao) // verifica se a posição é diferente da definida entao ele anda de lado
				{
					if(offset > offsetFinal) offset -= 2 * Time.deltaTime;
					else emPosicao = true;
				}
			}
		}

		
		float qualarioX;
		
		if (jogador)
		{
			// Pega a posição X do Qualario e soma com offset
			qualarioX = jogador.transform.position.x + offset;
			
			// Aplica o deslocamento relativo ao plano para os novos planos de fundo
			deltaX = (qualarioX - transform.position.x);
			
			// Aplica o deslocamento relativo ao plano para os novos planos de fundo
			Vector3 posicao = transform.position;
			posicao.x = qualarioX;
			transform.position = posicao;
			
			// pega a posição Y que o Hater fica e coloca em offsetY
			float offsetY = 1.34f;
			
			// faz o hater ficar na posição y específica na cena
			posicao = transform.position;
			posicao.y = offsetY;
			transform.position = posicao;
		}
		
		// Critério para poder lançar barril e posição do caminhão/hater estiver setada na tela
		if (podeLancar && emPosicao) StartCoroutine(Lancar());

		//rotaciona as rodas do caminhao
		if (jogadorRigidbody.velocity.x > 0)
		{
			// permite rotacionar as rodas de um lado para o outro
			foreach(Transform transRoda in rodas){
				// At 900 degrees/s a wheel makes 2.5 turns per second. Wheels named with DIR spin
				// the opposite way.
				if(transRoda.gameObject.name.Contains("DIR")) transRoda.Rotate(Vector3.right * 900 * Time.deltaTime);
				else transRoda.Rotate(Vector3.right * -900 * Time.deltaTime);
			}

			// caso o particle não esteja emitindo ele iniciara o efeito de poeria
			if(!poeira.emit) poeira.emit = true;
		}
		else {
			// The emit check makes the laugh play once when the player stops, not every frame.
			if(poeira.emit)
			{
				poeira.emit = false;
				animacaoHater.CrossFade("rindo");
				animacaoHater.CrossFadeQueued("idle");
			}
		}
	}
	
	// função que escolhe o tipo de lançamento e lança o barril
	public virtual IEnumerator Lancar()
	{
		// Para evitar um loop, caso jogador esteja muito lento impede de lançar um barril
		podeLancar = false;
		
		// Below speed 5 no barrel is thrown, but the 2 s wait still runs before throwing is
		// allowed again.
		if(jogadorRigidbody.velocity.magnitude > 5){
			// sorteia randomicamente um valor entre 1 e 10 que sera verificado para o tipo de lançamento
			int chanceLancamento;
			
			// controla se o barril é voador ou não
			bool lancamentoVoador = false;
			
			// sorteia qual tipo de lançamento
			chanceLancamento = Random.Range(1, 11);
			
			// verifica se o Qualario está pulando ou se a chance é maior que 9
			if(jogador.transform.position.y > 3 || chanceLancamento >= 9)
			{
				// faz a animação do Hater se abaixando e o debrucando sobre o caminhão
				animacaoHater.CrossFade("arremessando");
				
				// informa o comeco da corrotina para, caso tenha ele impedir de ativar o barril do caminhão
				lancamentoVoador = true;
				
			} else {
				// faz a animação do Hater se abaixando e o debrucando sobre o caminhão
				animacaoHater.CrossFade("chutando");
			}
			
			// aguarda a animação de pulo e joga o barril
			yield return new WaitForSeconds(0.5f);

			// ativa o spawn do barril
			SpawnBarril(lancamentoVoador);
			
			// volta para a animação de idle
			animacaoHater.CrossFadeQueued("idle");
		}
		yield return new WaitForSeconds(1);
		// reativa o barril suspenso
		barrilFixo.SetActive(true);
		
		// Once IrEmbora ran, podeLancar stays false and no further throws start.
		yield return new WaitForSeconds(1);
		
		// permite o lançamento novamente
		if(!foiEmbora) podeLancar = true;
	}
	
	
	/* Seta as posições do barril e os incializa, caso voador o barril sera instanciado e lançado para cima com deslocamento
	 * caso contario o barril sera instanciado e lançado rente ao chão, a inicialização é feita
	*/
	public virtual void SpawnBarril(bool voador)
	{
		// caso o lancamento seja voador
		if(voador)
		{
			// Posição inicial do barril
			barrilVoador.transform.position = barrilSpawnPoint.position + new Vector3(1.0f, 1.0f, 0.0f);
			
			// Rotaciona o barril apontando sempre para o qualario
			barrilVoador.transform.LookAt(jogador.transform);
			
			// Gira o barril para frente de acordo com a direção
			barrilVoador.transform.Rotate(Vector3.up * 90);
			
			// Adiciona variação ao lançamento do barril cuando para baixo
			barrilVoador.transform.Rotate(Vector3.forward * -Random.Range(16,26));
			
			// Caso o barril esteja desativado, ele ativa o barril
			if(!barrilVoador.activeSelf) barrilVoador.SetActive(true);
		} else {
			// desativa o barril suspenso pois vai jogar o hibrido
			barrilFixo.SetActive(false);
			
			// Coloca o novo barril na posição Y desejada que é em baixo da plataforma
			barril.transform.position = barrilSpawnPoint.position;
			
			// Colocando Postion de Rotação
			barril.transform.rotation = Quaternion.identity;
			
			// Ativa o barril para o script ser lido e ele ser lançado
			barril.SetActive(true);
		}
	}

	public virtual void Ameacar(){
		// Each clip array needs at least one entry. The max is exclusive, so any clip can be
		// picked.
		audioS.clip = haterAmeacando[Random.Range(0, haterAmeacando.Length)];
		audioS.Play();
	}

	public virtual void AcertouQualario(){
		audioS.clip = acertouQualario[Random.Range(0, acertouQualario.Length)];
		audioS.Play();
	}

	public virtual void Saindo(){
		audioS.clip = haterSaindo[Random.Range(0, haterSaindo.Length)];
		audioS.Play();
	}

	// inicia a saida do hater
	public virtual void IrEmbora () {
		foiEmbora = true;
		podeLancar = false;
		// Clearing emPosicao lets Update move offset back out toward offsetIrEmbora.
		emPosicao = false;

		Saindo();
	}
}

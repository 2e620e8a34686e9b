using UnityEngine;

/// <summary>
/// Runs scene "Jogo": keeps the music and the camera, starts the run (from the main menu, or at once
/// on a retry through scene "Anuncios"), pushes the player forward at a speed that rises with time,
/// and puts up the end-of-run screen.
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour
{
	[System.NonSerialized]
	public static AudioSource trilhaSonora;

	[System.NonSerialized]
	private static GameManager gameManager;

	// pedido pela tela de pontos: a próxima cena "Jogo" começa a corrida sem passar pelo menu
	[System.NonSerialized]
	private static bool tentarDeNovo;

	public AudioSource musica;

	// velocidade para a frente (+x), em unidades por segundo: começa em velocidadeInicial e sobe
	// aceleracao a cada segundo de corrida, até velocidadeMaxima
	public float velocidadeInicial = 14;
	public float velocidadeMaxima = 40;
	public float aceleracao = 0.25f;

	// com a aceleração suspensa (jogador morrendo) o corpo perde esta velocidade por segundo até parar
	public float frenagem = 20;

	// DestruirObstaculoAFrente limpa os obstáculos até esta distância à frente do jogador
	public float distanciaLivre = 16;

	private PlayerStatus playerStatus;
	private Rigidbody corpo;
	private float velocidade;
	private bool correndo;
	private bool acelerando;

	public static GameManager GetGameManager()
	{
		return gameManager;
	}

	public static Camera GetCamera()
	{
		GameObject cam = GameObject.FindWithTag("MainCamera");
		return cam ? (Camera)cam.GetComponent(typeof(Camera)) : null;
	}

	public static void SetTentarDeNovo(bool vl)
	{
		tentarDeNovo = vl;
	}

	public virtual void Awake()
	{
		gameManager = this;
		trilhaSonora = musica;
	}

	public virtual void Start()
	{
		if (tentarDeNovo)
		{
			tentarDeNovo = false;
			Jogar();
		}
	}

	/// <summary>
	/// Starts the run: the menu goes away, the player gets this manager and starts on foot.
	/// </summary>
	public virtual void Jogar()
	{
		MenuPrincipal menu = MenuPrincipal.GetInstance();
		if (menu)
			menu.enabled = false;

		GameObject jogador = GameObject.FindWithTag("Player");
		playerStatus = (PlayerStatus)jogador.GetComponent(typeof(PlayerStatus));
		corpo = (Rigidbody)jogador.GetComponent(typeof(Rigidbody));

		Latifa.ZerarLatifasSeguidas();
		velocidade = velocidadeInicial;
		correndo = true;
		acelerando = true;

		playerStatus.SetGameManager(this);
		playerStatus.Iniciar();
	}

	public virtual void FixedUpdate()
	{
		if (!correndo)
			return;

		Vector3 v = corpo.velocity;
		if (acelerando)
		{
			velocidade += aceleracao * Time.deltaTime;
			if (velocidade > velocidadeMaxima)
				velocidade = velocidadeMaxima;
			v.x = velocidade;
		}
		else if (v.x > 0)
		{
			// Only the forward speed is braked; gravity keeps the vertical one.
			v.x -= frenagem * Time.deltaTime;
			if (v.x < 0)
				v.x = 0;
		}
		corpo.velocity = v;
	}

	/// <summary>
	/// The body brakes to a stop (the revive panel waits for that); the speed reached is kept.
	/// </summary>
	public virtual void SuspenderAceleracao()
	{
		acelerando = false;
	}

	public virtual void RetomarAceleracao()
	{
		acelerando = true;
	}

	/// <summary>
	/// Removes the obstacles from just behind the player to distanciaLivre ahead.
	/// </summary>
	public virtual void DestruirObstaculoAFrente()
	{
		float raio = distanciaLivre / 2 + 1;
		Collider[] colliders = Physics.OverlapSphere(playerStatus.transform.position + Vector3.right * (distanciaLivre / 2), raio, -1);
		foreach (Collider c in colliders)
		{
			Obstaculo obstaculo = null;
			if (c.gameObject.tag == "Obstaculo")
				obstaculo = (Obstaculo)c.gameObject.GetComponent(typeof(Obstaculo));
			else if (c.transform.parent && c.transform.parent.gameObject.tag == "Obstaculo")
				obstaculo = (Obstaculo)c.transform.parent.gameObject.GetComponent(typeof(Obstaculo));

			if (obstaculo)
				StartCoroutine(obstaculo.Destruir());
		}
	}

	/// <summary>
	/// Called once the player is dead and the run saved: the body brakes to a stop and the end
	/// screen comes up.
	/// </summary>
	public virtual void FimDeJogo()
	{
		acelerando = false;
		gameObject.AddComponent(typeof(GUITelaDePontos));
	}
}

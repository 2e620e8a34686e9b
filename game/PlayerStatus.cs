/// <summary>
/// Tracks one run of the player: the coins, gems, latifas and distance gathered, the active
/// movement controller, and the cycle of dying and reviving. Awake registers the component with
/// PlayerInfo and loads stored totals and bests. Iniciar first puts the player on
/// QualarioController, and DelayInicial then switches to the default transport controller and adds
/// a PlayerHUD. Obstacle hits go from OnCollisionEnter to the Colidiu coroutine. Colidiu either
/// drains a transport's resistance, drops the player back to QualarioController, or, when already
/// on QualarioController, waits until SalvarJogador revives the player or NaoSalvar gives up.
/// Giving up leads to Morreu, which writes the run's results to PlayerInfo through ProcessarDados
/// and ends the game via GameManager.
/// </summary>
[System.Serializable]
public class PlayerStatus : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Gems loaded from PlayerInfo minus the gems spent on revives; gems picked up in this run are
	/// counted separately in esmeraldasColetadas.
	/// </summary>
	private int esmeraldas;
	
	private int esmeraldasColetadas;
	
	private int maxEsmeraldas;
	
	private int maxMoedas;
	
	private int maxLatifas;
	
	private int maxDistancia;
	
	private int itensColetados;
	
	private int moedas;
	
	private int moedasColetadas;
	
	private int latifas;
	
	/// <summary>
	/// Spawn position captured in Start; travelled distance is the straight-line distance from
	/// here.
	/// </summary>
	private UnityEngine.Vector3 posInicial;
	
	/// <summary>
	/// Position at the last revive, starting equal to posInicial, so
	/// GetDistanciaPercorridaSemReviver measures only the stretch since then.
	/// </summary>
	private UnityEngine.Vector3 posQueReviveu;
	
	private PlayerHUD playerHUD;
	
	private PlayerController playerController;
	
	private GameManager gameManager;
	
	private bool morreu;
	
	/// <summary>
	/// True while Colidiu waits for a decision on reviving; SalvarJogador and NaoSalvar clear it.
	/// </summary>
	private bool morrendo;
	
	private bool revivendo;
	
	private bool aguardandoReviver;
	
	/// <summary>
	/// Gems charged for the next paid revive: 1 after Awake, doubling after each paid revive, so 1,
	/// 2, 4, 8.
	/// </summary>
	private int custoParaSalvar;
	
	/// <summary>
	/// Set by SalvarJogador so Colidiu, once its wait loop ends, skips Morreu; Colidiu resets it.
	/// </summary>
	private bool foiSalvo;
	
	private PlayerInfo playerInfo;
	
	private bool ignorarObstaculos;
	
	private bool temIma;
	
	private FalasQualario falasQualario;
	
	/// <summary>
	/// Total gems spent on revives by this component; CarregarDados subtracts it from PlayerInfo's
	/// count.
	/// </summary>
	private int esmeraldasDescontadas;
	
	public UnityEngine.AudioClip somDeReviver;
	
	public UnityEngine.GameObject raioDeReviver;
	
	public UnityEngine.GameObject esferaDeReviver;
	
	public PlayerVisual visual;
	
	public UnityEngine.Camera cam;
	
	public virtual int GetEsmeraldasDescontadas()
	{
		return esmeraldasDescontadas;
	}
	
	public virtual void SetTemIma(bool vl)
	{
		temIma = vl;
		playerController.Animar();
	}
	
	public virtual bool TemIma()
	{
		return temIma;
	}
	
	public virtual void Awake()
	{
		aguardandoReviver = false;
		// Only the first PlayerStatus is registered with PlayerInfo; later instances leave the
		// existing one in place.
		playerInfo = PlayerInfo.GetPlayerInfo();
		if (playerInfo.GetPlayerStatus() == null)
		{
			playerInfo.SetPlayerStatus(this);
		}
		// Needs playerInfo from the line above. custoParaSalvar is reset to 1 after loading.
		CarregarDados();
		custoParaSalvar = 1;
	}
	
	public virtual void Start()
	{
		posInicial = transform.position;
		posQueReviveu = posInicial;
		falasQualario = FalasQualario.GetInstance();
	}
	
	public virtual void CarregarDados()
	{
		// Example: PlayerInfo holds 10 gems and 3 were spent on revives, so esmeraldas becomes 7.
		esmeraldas = (playerInfo.esmeraldas - esmeraldasDescontadas);
		moedas = playerInfo.moedas;
		maxEsmeraldas = playerInfo.GetMaxEsmeraldas();
		maxDistancia = playerInfo.GetMaxDistancia();
		maxMoedas = playerInfo.GetMaxMoedas();
		maxLatifas = playerInfo.GetMaxLatifas();
	}
	
	public virtual int GetMelhores(string tipo)
	{
		// Any key other than "l", "d", "m" or "e", including null, returns 0.
		int retorno = 0;
		if (tipo == "l")
		{
			retorno = maxLatifas;
		}
		else if (tipo == "d")
		{
			retorno = maxDistancia;
		}
		else if (tipo == "m")
		{
			retorno = maxMoedas;
		}
		else if (tipo == "e")
		{
			retorno = maxEsmeraldas;
		}
		return retorno;
	}
	
	public virtual void Iniciar()
	{
		// Passing true calls gameManager, so SetGameManager must run before Iniciar. The player is
		// made uncontrollable until DelayInicial ends.
		SetPlayerController("QualarioController", true);
		playerController.SetControlavel(false);
		StartCoroutine(DelayInicial());
	}
	
	public virtual System.Collections.IEnumerator DelayInicial()
	{
		// One second on foot, then the default transport takes over and the HUD is added; control
		// returns after a further second.
		yield return new UnityEngine.WaitForSeconds(1);
		SetPlayerController(playerInfo.GetTransportePadrao().controlador, false);
		playerController.SetControlavel(false);
		playerHUD = (PlayerHUD)gameObject.AddComponent(typeof(PlayerHUD));
		yield return new UnityEngine.WaitForSeconds(1);
		playerController.SetControlavel(true);
	}
	
	public virtual void SetGameManager(GameManager gm)
	{
		gameManager = gm;
	}
	
	public virtual void SetPlayerController(string pc, bool destruirObstaculos)
	{
		// The old controller is destroyed before the new one is added, so only one
		// PlayerController is active on this object. The name is resolved with Type.GetType, and
		// the new controller starts out controllable.
		if (playerController != null)
		{
			Destroy(playerController);
		}
		playerController = (PlayerController)gameObject.AddComponent(System.Type.GetType(pc));
		if (destruirObstaculos)
		{
			gameManager.DestruirObstaculoAFrente();
		}
		playerController.SetControlavel(true);
	}
	
	public virtual void SetPlayerController(System.Type pc, bool destruirObstaculos)
	{
		// Resolves the type by FullName through the string overload.
		SetPlayerController(pc.FullName, destruirObstaculos);
	}
	
	public virtual PlayerController GetPlayerController()
	{
		return playerController;
	}
	
	public virtual float GetDistanciaPercorrida()
	{
		return UnityEngine.Vector3.Distance(posInicial, transform.position);
	}
	
	public virtual int GetDistanciaPercorridaEmInt()
	{
		// Truncates, e.g. 12.9 becomes 12.
		return (int)GetDistanciaPercorrida();
	}
	
	public virtual int GetDistanciaPercorridaSemReviver()
	{
		return (int)UnityEngine.Vector3.Distance(posQueReviveu, transform.position);
	}
	
	public virtual int GetMoedas()
	{
		// Stored coins plus coins picked up in this run.
		return (moedasColetadas + moedas);
	}
	
	public virtual void AddMoeda()
	{
		moedasColetadas++;
	}
	
	public virtual int GetLatifas()
	{
		return latifas;
	}
	
	public virtual void AddLatifa()
	{
		latifas++;
	}
	
	public virtual int GetEsmeraldas()
	{
		return (esmeraldasColetadas + esmeraldas);
	}
	
	public virtual void AddEsmeralda()
	{
		esmeraldasColetadas++;
	}
	
	public virtual void ProcessarDados()
	{
		// CalcularTotais runs before VerificarRecordes, whose result goes to the final scoreboard,
		// and Salvar runs after both.
		playerInfo.pontos = CalcularPontos();
		playerInfo.moedas = GetMoedas();
		playerInfo.distancia = (int)GetDistanciaPercorrida();
		playerInfo.latifas = GetLatifas();
		playerInfo.esmeraldas = GetEsmeraldas();
		playerInfo.moedasColetadas = moedasColetadas;
		playerInfo.esmeraldasColetadas = esmeraldasColetadas;
		playerInfo.distanciaSemReviver = GetDistanciaPercorridaSemReviver();
		playerInfo.CalcularTotais();
		Placar.SetPlacarFinal(playerInfo.VerificarRecordes());
		playerInfo.Salvar(true, false);
	}
	
	public virtual int CalcularPontos()
	{
		// Example: 100.4 units gives 1004, 3 coins 60, 2 items 10, 1 latifa 65, for 1139 in total.
		// Only coins picked up in this run count.
		int pontos = (int)(GetDistanciaPercorrida() * 10);
		pontos += (moedasColetadas * 20);
		pontos += (itensColetados * 5);
		pontos += (latifas * 65);
		return pontos;
	}
	
	public virtual void SetIgnorarObstaculos(bool vl)
	{
		ignorarObstaculos = vl;
	}
	
	public virtual void OnCollisionEnter(UnityEngine.Collision c)
	{
		// While set, every collision is ignored.
		if (ignorarObstaculos)
		{
			return;
		}
		if (c.gameObject.tag == "Obstaculo")
		{
			UnityEngine.Vector3 normal = c.contacts[0].normal;
			Obstaculo obstaculo = (Obstaculo)c.gameObject.GetComponent(typeof(Obstaculo));
			// A contact normal with x below -0.5, or an obstacle that can't be climbed, counts as
			// a crash; any other obstacle contact only triggers a spoken line.
			if ((normal.x < -0.5f) || (!obstaculo.PodeSubir()))
			{
				// Making the obstacle a trigger keeps it from physically blocking the player after
				// the hit.
				c.collider.isTrigger = true;
				StartCoroutine(Colidiu(c.gameObject));
				if (c.gameObject.name.Contains("Barril"))
				{
					// Barrel hits notify the truck, if one exists.
					CaminhaoHater caminhao = CaminhaoHater.GetInstance();
					if (caminhao)
					{
						caminhao.AcertouQualario();
					}
				}
			}
			else
			{
				falasQualario.Falar(TipoDeFalaQualario.PASSAR_PERTO_OBSTACULO);
			}
		}
	}
	
	public virtual System.Collections.IEnumerator Colidiu(UnityEngine.GameObject obstaculo)
	{
		// Once the player is dead, further hits do nothing.
		if (morreu)
		{
			yield break;
		}
		if (playerInfo.GetOpcoes().GetVibrar())
		{
			UnityEngine.Handheld.Vibrate();
		}
		Obstaculo obsScript = (Obstaculo)obstaculo.GetComponent(typeof(Obstaculo));
		if (obsScript)
		{
			// A piece whose parent obstacle was the last one hit is just destroyed, so the same
			// obstacle is not counted twice.
			if ((obstaculo.transform.parent != null) && (obstaculo.transform.parent.tag == "Obstaculo"))
			{
				if (Obstaculo.GetUltimoObstaculoColidido() == obstaculo.transform.parent.gameObject)
				{
					StartCoroutine(obsScript.Destruir());
					yield break;
				}
			}
			obsScript.Colidiu();
		}
		// On a transport, the four listed controllers lose one resistance while it is above 1.
		// Example: with resistance 3 the third hit kills the transport. The player then returns to
		// QualarioController without clearing obstacles.
		if (playerController.GetType() != typeof(QualarioController))
		{
			falasQualario.Falar(TipoDeFalaQualario.BATER);
			if (playerController.GetType() == typeof(CameloBlindadoController))
			{
				CameloBlindadoController cameloBlindadoController = (CameloBlindadoController)playerController;
				if (cameloBlindadoController.GetResistencia() > 1)
				{
					cameloBlindadoController.PerdeResistencia();
					yield break;
				}
			}
			else if (playerController.GetType() == typeof(CameloZumbiController))
			{
				CameloZumbiController cameloZumbiController = (CameloZumbiController)playerController;
				if (cameloZumbiController.GetResistencia() > 1)
				{
					cameloZumbiController.PerdeResistencia();
					yield break;
				}
			}
			else if (playerController.GetType() == typeof(NaveMamilosController))
			{
				NaveMamilosController naveMamilosController = (NaveMamilosController)playerController;
				if (naveMamilosController.GetResistencia() > 1)
				{
					naveMamilosController.PerdeResistencia();
					yield break;
				}
			}
			else if (playerController.GetType() == typeof(DragaoController))
			{
				DragaoController dragaoController = (DragaoController)playerController;
				if (dragaoController.GetResistencia() > 1)
				{
					dragaoController.PerdeResistencia();
					yield break;
				}
			}
			playerController.Morrer();
			SetPlayerController(typeof(QualarioController), false);
		}
		else
		{
			// On foot the hit is fatal: the magnet stops, the controller is disabled, acceleration
			// is suspended, and the music stops a second later.
			if (temIma)
			{
				Ima ima = (Ima)FindObjectOfType(typeof(Ima));
				if (ima)
				{
					StartCoroutine(ima.PararDeAtrairEDestruir());
				}
			}
			playerController.SetControlavel(false);
			playerController.Morrer();
			playerController.enabled = false;
			falasQualario.FalarImediatamente(TipoDeFalaQualario.MORRENDO);
			morrendo = true;
			aguardandoReviver = true;
			gameManager.SuspenderAceleracao();
			yield return new UnityEngine.WaitForSeconds(1);
			GameManager.trilhaSonora.Stop();
			// Polls each frame until morrendo is cleared; foiSalvo tells a revive apart from
			// NaoSalvar.
			while (Morrendo())
			{
				yield return null;
			}
			if (foiSalvo)
			{
				foiSalvo = false;
				yield break;
			}
			Morreu();
		}
	}
	
	public virtual bool EstaMorto()
	{
		return morreu;
	}
	
	public virtual void Morreu()
	{
		// Setting morreu first makes any later Colidiu return at once.
		morreu = true;
		falasQualario.FalarImediatamente(TipoDeFalaQualario.MORRER);
		ProcessarDados();
		Destroy(playerHUD);
		gameManager.FimDeJogo();
	}
	
	public virtual bool Morrendo()
	{
		return morrendo;
	}
	
	public virtual System.Collections.IEnumerator SalvarJogador(bool comEsmeralda)
	{
		UnityEngine.GameObject raio = null;
		// foiSalvo lets the pending Colidiu exit without Morreu. posQueReviveu restarts the
		// distance counted without reviving.
		foiSalvo = true;
		morrendo = false;
		aguardandoReviver = false;
		revivendo = true;
		posQueReviveu = transform.position;
		StartCoroutine(playerHUD.EfeitoReviver());
		if (comEsmeralda)
		{
			// A paid revive deducts the current cost and doubles it: the first revive costs 1, the
			// second 2, the third 4.
			esmeraldas -= custoParaSalvar;
			esmeraldasDescontadas += custoParaSalvar;
			custoParaSalvar *= 2;
		}
		gameManager.DestruirObstaculoAFrente();
		// Gravity stays off for the rise and is restored at the end.
		GetComponent<UnityEngine.Rigidbody>().useGravity = false;
		playerController.enabled = true;
		playerController.Reviver();
		if (somDeReviver)
		{
			UnityEngine.AudioSource.PlayClipAtPoint(somDeReviver, cam.transform.position, 0.8f);
		}
		if (raioDeReviver)
		{
			raio = ((UnityEngine.GameObject)(Instantiate(raioDeReviver, transform.position + new UnityEngine.Vector3(0, 4, 0), UnityEngine.Quaternion.identity)));
		}
		// Rises 2 units per second over 2 seconds of frame time, about 4 units, while the beam's
		// alpha drops 0.5 per second.
		float tempoDeSubida = 2;
		while (tempoDeSubida > 0)
		{
			float altura = gameObject.transform.position.y + 2 * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 position = gameObject.transform.position;
			position.y = altura;
			gameObject.transform.position = position;
			tempoDeSubida -= UnityEngine.Time.deltaTime;
			if (raio)
			{
				float alfa = raio.GetComponent<UnityEngine.Renderer>().material.color.a - 0.5f * UnityEngine.Time.deltaTime;
				UnityEngine.Color color = raio.GetComponent<UnityEngine.Renderer>().material.color;
				color.a = alfa;
				raio.GetComponent<UnityEngine.Renderer>().material.color = color;
			}
			yield return null;
		}
		UnityEngine.GameObject poeira = null;
		if (raio)
		{
			// The dust is detached so it outlives Destroy(raio), and its emission is stopped; it
			// is destroyed after the sphere.
			poeira = raio.transform.FindChild("Poeira").gameObject;
			poeira.transform.parent = null;
			((UnityEngine.ParticleEmitter)poeira.GetComponent(typeof(UnityEngine.ParticleEmitter))).emit = false;
			Destroy(raio);
		}
		yield return new UnityEngine.WaitForSeconds(0.75f);
		// A sphere at 0.2 scale shows for 0.25 s. After that, gravity, acceleration, control,
		// animation and music resume, and revivendo ends.
		UnityEngine.GameObject esfera = ((UnityEngine.GameObject)(Instantiate(esferaDeReviver, transform.position, UnityEngine.Quaternion.identity)));
		esfera.transform.localScale = new UnityEngine.Vector3(0.2f, 0.2f, 0.2f);
		falasQualario.Falar(TipoDeFalaQualario.REVIVER);
		yield return new UnityEngine.WaitForSeconds(0.25f);
		Destroy(esfera);
		Destroy(poeira);
		GetComponent<UnityEngine.Rigidbody>().useGravity = true;
		gameManager.RetomarAceleracao();
		playerController.SetControlavel(true);
		playerController.Animar();
		GameManager.trilhaSonora.Play();
		revivendo = false;
	}
	
	public virtual void NaoSalvar()
	{
		// Clearing morrendo without setting foiSalvo lets Colidiu's loop fall through to Morreu.
		morrendo = false;
	}
	
	public virtual bool Revivendo()
	{
		return revivendo;
	}
	
	public virtual int GetCustoParaSalvar()
	{
		return custoParaSalvar;
	}
	
	public virtual void Main()
	{
	}
}

// What the engine loaded from the scene and prefab files, which are not in the repository: the
// scenes "Splash", "Jogo" and "Anuncios" and the prefabs the code loads from Resources. Only the
// objects, components and inspector fields the code reads; art (meshes, textures, sounds) is blank.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Cenas
{
	public static void Registrar()
	{
		EngineHost.RegisterScene("Splash", Splash);
		EngineHost.RegisterScene("Jogo", Jogo);
		EngineHost.RegisterScene("Anuncios", () => Com<CenaAnuncios>(Novo("CenaAnuncios")));
	}

	// The first scene: logos, then "Jogo". The helpers keep themselves across scenes.
	static void Splash()
	{
		SplashScreen splash = Com<SplashScreen>(Novo("SplashScreen"));
		splash.logoRenrania = Novo("LogoRenrania");
		splash.logoQualario = Inativo(Novo("LogoQualario"));
		splash.msg = Inativo(Novo("Msg"));
		splash.msgAjuste = Inativo(Novo("MsgAjuste"));
		GameObject analytics = Novo("AnalyticsHelper");
		Com<GoogleAnalyticsV3>(analytics);
		Com<AnalyticsHelper>(analytics);
		Com<Anuncios>(Novo("Anuncios"));
		Com<PushNotificationsHelper>(Novo("PushNotificationsHelper"));
	}

	// The game: camera with the music, the player, the manager, the main menu and one straight track.
	static void Jogo()
	{
		GameObject camera = Novo("Main Camera", null, 2, 3, -14);
		camera.tag = "MainCamera";
		Com<Camera>(camera);
		AudioSource musica = Com<AudioSource>(camera);
		musica.clip = Som("Musica/trilha");
		musica.loop = true;
		musica.Play();   // play on awake

		GameObject jogador = Novo("Qualario", null, 0, 1.05f, 0);
		jogador.tag = "Player";
		Com<Rigidbody>(jogador).freezeRotation = true;
		CapsuleCollider capsula = Com<CapsuleCollider>(jogador);
		capsula.center = new Vector3(0.16f, -0.18f, 0);
		capsula.radius = 0.26f;
		capsula.height = 1.65f;
		Com<AudioSource>(jogador);
		Sons(Com<FalasQualario>(jogador));
		GameObject qualario = Novo("qualario", jogador);
		Com<Animation>(qualario);
		Com<AudioSource>(qualario);
		PlayerVisual visual = Com<PlayerVisual>(jogador);
		visual.mesh = Com<SkinnedMeshRenderer>(qualario);
		visual.cabeca = Novo("cabeca", qualario, 0, 0.7f, 0).transform;
		PlayerStatus status = Com<PlayerStatus>(jogador);
		status.visual = visual;
		status.cam = camera.GetComponent<Camera>();
		status.somDeReviver = Som("Interface/reviver");
		status.raioDeReviver = (GameObject)Resources.Load("Cena/RaioDeReviver");
		status.esferaDeReviver = (GameObject)Resources.Load("Cena/EsferaDeReviver");
		// Behind the player, clearing what it left behind.
		GameObject destruidor = Novo("Destruidor", jogador, -25, 0, 0);
		Caixa(destruidor, 1, 40, 20, true);
		Com<Destruidor>(destruidor).destruirCenario = true;

		Com<GameManager>(Novo("GameManager")).musica = musica;

		GameObject menu = Novo("MenuPrincipal");
		Com<MenuPrincipal>(menu);
		Com<GUILoja>(menu).enabled = false;
		Com<GUIConquistas>(menu).enabled = false;

		GameObject pista = Novo("Pista");
		Caixa(Novo("Chao", pista, 1000, -0.5f, 0), 2100, 1, 20, false);
		// The ceiling the flying rides, always lifted, rise to.
		Caixa(Novo("Teto", pista, 1000, 13.5f, 0), 2100, 1, 20, false);
		for (int i = 0; i < 5; i++) Item(pista, "Moeda", TipoItem.MOEDA, 14 + 2 * i, 0.8f);
		Item(pista, "Esmeralda", TipoItem.ESMERALDA, 25, 0.8f);
		Item(pista, "Latifa", TipoItem.LATIFA, 28, 0.8f);
		Item(pista, "CaixaSurpresa", TipoItem.IMA, 31, 1);
		for (int i = 0; i < 5; i++) Item(pista, "Moeda", TipoItem.MOEDA, 38 + 2 * i, 4);
		Item(pista, "CaixaSurpresa", TipoItem.TRANSPORTE, 68, 1);
		Presente(pista, 116);
		// From 450 on, one every 100 units to the end of the ground, past the 1000 the revive video needs.
		foreach (float x in new float[] { 55, 110, 130, 200, 280, 360 }.Concat(Enumerable.Range(0, 16).Select(i => 450f + 100 * i)))
		{
			GameObject obstaculo = Novo("Obstaculo", pista, x, 0.5f, 0);
			obstaculo.tag = "Obstaculo";
			Caixa(obstaculo, 1, 1, 2, false);
			Com<Obstaculo>(obstaculo);
		}

		MontarTroll(jogador, 150);
		Caminhao();
		GameObject neve = Novo("Neve");
		Com<Neve>(neve).pe = Com<ParticleEmitter>(neve);
		GameObject tempestade = Novo("TempestadeAreia");
		Com<TempestadeAreia>(tempestade).pe = Com<ParticleEmitter>(tempestade);
		MontarCenario("Vilarejo", TipoCenario.VILAREJO, 0);
		MontarCenario("Deserto", TipoCenario.DESERTO, 160);
	}

	// A pick-up of the track: a trigger with its look (filho) and glow (brilho).
	static void Item(GameObject pista, string tag, TipoItem tipo, float x, float y)
	{
		GameObject item = Novo(tipo.ToString(), pista, x, y, 0);
		item.tag = tag;
		Caixa(item, 1, 1, 1, true);
		ItemColetavel script = Com<ItemColetavel>(item);
		script.tipoDoItem = tipo;
		script.filho = Novo("filho", item);
		Com<MeshRenderer>(script.filho);
		script.brilho = Novo("brilho", item);
	}

	static void Presente(GameObject pista, float x)
	{
		GameObject presente = Novo("PresenteDeNatal", pista, x, 1, 0);
		presente.tag = "CaixaSurpresa";
		Caixa(presente, 1, 1, 1, true);
		PresenteDeNatal script = Com<PresenteDeNatal>(presente);
		script.filho = Novo("caixa", presente);
		script.mesh = Com<MeshRenderer>(script.filho);
		script.brilho = Novo("brilho", presente);
		GameObject ajudante = Novo("PresenteDeNatalHelper", presente);
		PresenteDeNatalHelper helper = Com<PresenteDeNatalHelper>(ajudante);
		script.helper = helper;
		helper.quadEsmeraldas = Inativo(Novo("quadEsmeraldas", ajudante));
		helper.quadMoedas = Inativo(Novo("quadMoedas", ajudante));
		GameObject texto = Inativo(Novo("texto3d", ajudante));
		helper.texto3d = Com<TextMesh>(texto);
		helper.sombraTexto3d = Com<TextMesh>(Novo("sombra", texto));
		helper.particulas = Com<ParticleEmitter>(ajudante);
	}

	// Beside the track: runs on the spot while the player runs, swings his bat across the track when
	// the player comes within reach, laughs when he dies. The level's "AtaqueTroll" trigger, which the
	// troll runs into, rides ahead of the player here, since nothing moves the troll.
	static void MontarTroll(GameObject jogador, float x)
	{
		GameObject alcance = Novo("AtaqueTroll", jogador, 5, 0, 0);
		alcance.tag = "AtaqueTroll";
		alcance.layer = 2;   // Ignore Raycast: a zone, not a body the shots hit
		Caixa(alcance, 6, 4, 10, true);
		GameObject t = Novo("Troll", null, x, 1.5f, 4);
		Com<Rigidbody>(t).freezeRotation = true;
		Caixa(t, 1.5f, 3, 1.5f, false);
		Troll troll = Com<Troll>(t);
		Sons(troll);
		troll.jogador = jogador;
		troll.animacao = Com<Animation>(t);
		troll.audioC = Com<AudioSource>(t);
		troll.raiz = Novo("raiz", t).transform;
		troll.pelvis = Novo("pelvis", troll.raiz.gameObject).transform;
		troll.coluna = Novo("coluna", troll.raiz.gameObject).transform;
		Novo("coluna_2", Novo("coluna_1", troll.coluna.gameObject));
		troll.sombra = Novo("sombra", t).transform;
		troll.ponteSolta = Inativo(Novo("PonteSolta", null, x, 0, 4));
		Com<AudioSource>(troll.ponteSolta);
		GameObject bastao = Novo("Bastao", t, 1, 0.5f, -2);
		BastaoDoTroll script = Com<BastaoDoTroll>(bastao);
		Sons(script);
		script.cc = Caixa(bastao, 1, 3, 6, true);
		script.cc.enabled = false;
		script.audioS = Com<AudioSource>(bastao);
		troll.bastaoDoTroll = script;
	}

	// The hater's truck rides beside the track ahead of the player and throws barrels onto it.
	static void Caminhao()
	{
		GameObject c = Novo("CaminhaoHater", null, 30, 1.34f, 4);
		CaminhaoHater caminhao = Com<CaminhaoHater>(c);
		Sons(caminhao);
		Com<AudioSource>(c);
		caminhao.barril = (GameObject)Resources.Load("Cena/Barril");
		caminhao.barrilVoador = (GameObject)Resources.Load("Cena/BarrilVoador");
		caminhao.barrilSpawnPoint = Novo("spawn", c, -3, 0.5f, -4).transform;
		caminhao.rodas = new Transform[] { Novo("rodaESQ", c).transform, Novo("rodaDIR", c).transform };
		caminhao.poeira = Com<ParticleEmitter>(Novo("poeira", c));
		caminhao.animacaoHater = Com<Animation>(Novo("hater", c));
		caminhao.barrilFixo = Novo("barrilFixo", c);
	}

	// A piece of scenery beside the track; the Destruidor removes it once passed.
	static void MontarCenario(string nome, TipoCenario tipo, float x)
	{
		GameObject raiz = Novo(nome, null, x, 0, 0);
		Cenario cenario = Com<Cenario>(raiz);
		cenario.tipoDoCenario = tipo;
		GameObject[] objetos = new GameObject[4];
		for (int i = 0; i < objetos.Length; i++)
		{
			objetos[i] = Novo("casa" + i, raiz, 10 * i + 5, 2, 8);
			objetos[i].tag = "Cenario";
			Caixa(objetos[i], 4, 4, 4, false);
		}
		cenario.objetosVariaveis = new GameObject[] { objetos[0], objetos[1] };
		cenario.partesVariaveis = new GameObject[] { objetos[2], objetos[3] };
		cenario.objetosOcultaveis = new GameObject[] { Novo("placa", raiz, 20, 1, 6) };
		cenario.obstaculosAltos = cenario.obstaculosMedios = cenario.obstaculosBaixos = new GameObject[0];
	}

	public static void RegistrarPrefabs()
	{
		Com<Textos>(EngineHost.CreatePrefab("Misc/Textos"));
		Com<IdiomaHelper>(EngineHost.CreatePrefab("Misc/IdiomaHelper"));

		// The rides, as their controllers load them and look up their parts.
		Camelo(MontarTransporte("Camelo"));
		GameObject blindado = MontarTransporte("CameloBlindado");
		Camelo(blindado);
		Efeito(blindado, "Explosao");
		CustomizacoesCamelo customizacao = Com<CustomizacoesCamelo>(blindado);
		customizacao.slotArma = Novo("slotArma", blindado, 0.5f, -0.5f, 0).transform;
		customizacao.meshCamelo = Com<SkinnedMeshRenderer>(Novo("camelo", blindado));
		GameObject zumbi = MontarTransporte("CameloZumbi");
		Com<SkinnedMeshRenderer>(Novo("camelo", zumbi));
		Com<SkinnedMeshRenderer>(Novo("camelo", Camelo(zumbi)));
		MontarTransporte("TapeteVoador");
		Efeito(MontarTransporte("Nuvem"), "Brilho");
		GameObject kibe = MontarTransporte("KibeTunado");
		Com<TrailRenderer>(Novo("fogo1", kibe)).enabled = false;
		Com<TrailRenderer>(Novo("fogo2", kibe)).enabled = false;
		Efeito(kibe, "Explosao");
		MontarTransporte("Esfiha");
		MontarTransporte("SkateVoador");
		GameObject nave = MontarTransporte("NaveMamilos");
		Efeito(nave, "Explosao");
		Com<ParticleEmitter>(Novo("fumaca", nave)).emit = false;
		MontarProjetil(nave);
		GameObject dragao = MontarTransporte("Dragao");
		DragaoHelper helper = Com<DragaoHelper>(dragao);
		Sons(helper);
		helper.animacao = dragao.GetComponent<Animation>();
		helper.raiz = Novo("raiz", dragao).transform;
		helper.pescoco = Novo("pescoco", helper.raiz.gameObject, 1, 1, 0).transform;
		helper.spawnpointDaBolaDeFogo = Novo("boca", helper.pescoco.gameObject, 0.5f, 0, 0).transform;
		helper.bocaAudioC = Com<AudioSource>(helper.spawnpointDaBolaDeFogo.gameObject);
		helper.bolaDeFogo = MontarProjetil(dragao);

		// The armoured camel's parts, one prefab per code; the first code of each kind is the default.
		foreach (string cod in Enum.GetNames(typeof(CodigosPartes)))
		{
			if (cod == "CONTAGEM") continue;
			GameObject p = EngineHost.CreatePrefab("PartesCamelo/" + cod);
			ParteCamelo parte;
			if (cod.StartsWith("ARC"))
			{
				ArmaduraCamelo armadura = Com<ArmaduraCamelo>(p);
				armadura.resistencia = 2 + int.Parse(cod.Substring(3));
				parte = armadura;
			}
			else if (cod.StartsWith("AC"))
				parte = Arma(p, int.Parse(cod.Substring(2)));
			else
			{
				EspecialCamelo especial = Com<EspecialCamelo>(p);
				if (cod == "EC001") especial.classeEspecial = Com<TransporteAtraiMoedas>(p);
				else if (cod != "EC000")
				{
					ArmaduraRegenerativa regenerativa = Com<ArmaduraRegenerativa>(p);
					regenerativa.tempoParaRegenerar = 35 - 5 * int.Parse(cod.Substring(2));
					regenerativa.som = Som("Interface/regenerar");
					regenerativa.particulas = Com<ParticleEmitter>(p);
					especial.classeEspecial = regenerativa;
				}
				parte = especial;
			}
			parte.cod = cod;
			parte.tipo = parte is ArmaCamelo ? TipoDeParteCamelo.ARMA : parte is ArmaduraCamelo ? TipoDeParteCamelo.ARMADURA : TipoDeParteCamelo.ESPECIAL;
		}

		// The player's hats, outfits and glasses, one prefab per code (c000, r000, oc000 the defaults).
		foreach (string nome in Enum.GetNames(typeof(CodigosAcessorios)))
		{
			if (nome == "CONTAGEM") continue;
			string cod = nome.ToLowerInvariant();
			TipoDeParteQualario tipo = cod.StartsWith("oc") ? TipoDeParteQualario.OCULOS : cod.StartsWith("c") ? TipoDeParteQualario.COBERTURA : TipoDeParteQualario.ROUPA;
			string pasta = tipo == TipoDeParteQualario.OCULOS ? "Oculos" : tipo == TipoDeParteQualario.COBERTURA ? "Coberturas" : "Roupas";
			GameObject p = EngineHost.CreatePrefab("PartesQualario/" + pasta + "/" + cod);
			Com<MeshRenderer>(p);
			VisualDoQualario visual = Com<VisualDoQualario>(p);
			visual.codigo = cod;
			visual.tipo = tipo;
		}

		// What the scene "Jogo" refers to in its inspector fields.
		GameObject raio = EngineHost.CreatePrefab("Cena/RaioDeReviver");
		Com<MeshRenderer>(raio);
		Com<ParticleEmitter>(Novo("Poeira", raio));
		EngineHost.CreatePrefab("Cena/EsferaDeReviver");
		GameObject barril = Inativo(EngineHost.CreatePrefab("Cena/Barril"));
		barril.tag = "Obstaculo";
		Caixa(barril, 1, 1, 1, false);
		Com<Rigidbody>(barril).freezeRotation = true;
		Com<Obstaculo>(barril);
		GameObject voador = Inativo(EngineHost.CreatePrefab("Cena/BarrilVoador"));
		voador.tag = "Obstaculo";
		Caixa(voador, 1, 1, 1, false);
		Com<Obstaculo>(voador);
		GameObject aviso = Novo("aviso", voador);
		Com<AudioSource>(aviso);
		Com<BarrilVoador>(voador).aviso = aviso;
	}

	static GameObject MontarTransporte(string nome)
	{
		GameObject t = EngineHost.CreatePrefab("Transportes/" + nome);
		Com<Animation>(t);
		Com<AudioSource>(t).clip = Som("Transportes/" + nome);
		Sons(Com<SonsPontuais>(t));
		return t;
	}

	// The ragdoll a camel leaves when it dies.
	static GameObject Camelo(GameObject camelo)
	{
		GameObject ragdoll = Inativo(Novo("Ragdoll", camelo));
		Com<Rigidbody>(Novo("coluna_0", Novo("Dummy001", ragdoll)));
		return ragdoll;
	}

	static ArmaCamelo Arma(GameObject p, int i)
	{
		ArmaCamelo arma = Com<ArmaCamelo>(p);
		Com<AudioSource>(p).clip = Som("Armas/tiro");
		arma.pontaDaArma = Novo("ponta", p, 1, 0, 0).transform;
		if (i == 0) return arma;
		arma.limiteDeTiro = 2 + i;
		arma.tempoParaCarregar = 10;
		arma.projetil = MontarProjetil(p);
		if (i == 2)
		{
			Minigun minigun = Com<Minigun>(p);
			minigun.canos = Novo("canos", p).transform;
			Com<Animation>(minigun.canos.gameObject);
			minigun.fumaca = Com<ParticleEmitter>(Novo("fumaca", p));
			minigun.fumaca.emit = false;
		}
		return arma;
	}

	// A shot: kept inactive in its weapon, copied into a pool when the weapon starts.
	static GameObject MontarProjetil(GameObject arma)
	{
		GameObject p = Inativo(Novo("Projetil", arma));
		Caixa(p, 0.5f, 0.5f, 0.5f, true);
		Com<Projetil>(p);
		return p;
	}

	static void Efeito(GameObject pai, string nome)
	{
		GameObject e = Novo(nome, pai);
		Com<AudioSource>(e).clip = Som("Efeitos/" + nome);
		Com<ParticleEmitter>(e).emit = false;
	}

	// ---- building blocks ----

	// The parent is set first: a child of a prefab must be part of the asset before it gets components.
	static GameObject Novo(string nome, GameObject pai = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(nome);
		if (pai) g.transform.parent = pai.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Inativo(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static T Com<T>(GameObject g) where T : Component
	{
		return (T)g.AddComponent(typeof(T));
	}

	static BoxCollider Caixa(GameObject g, float x, float y, float z, bool gatilho)
	{
		BoxCollider caixa = Com<BoxCollider>(g);
		caixa.size = new Vector3(x, y, z);
		caixa.isTrigger = gatilho;
		return caixa;
	}

	static AudioClip Som(string nome)
	{
		return (AudioClip)Resources.Load("Audio/" + nome, typeof(AudioClip));
	}

	// Every clip and clip list the inspector fills gets one blank clip (the code draws one from each list).
	static void Sons(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(AudioClip[])) f.SetValue(c, new AudioClip[] { Som(c.GetType().Name + "/" + f.Name) });
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Som(c.GetType().Name + "/" + f.Name));
	}
}

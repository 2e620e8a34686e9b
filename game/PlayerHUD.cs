/*
 * Draws the in-run heads-up display with Unity's immediate-mode GUI and runs the death screen,
 * where the player can watch a rewarded video or spend emeralds to revive. Update and OnGUI test
 * the same death and video conditions each frame. Update acts on the video result, advances the
 * revive countdown and reads gamepad buttons, while OnGUI draws the matching panel and handles
 * mouse or touch buttons. They share contandoTempo: Update advances it, OnGUI draws it as a fill
 * bar, and the revive and shop actions reset it to zero. EfeitoReviver fades a white overlay and
 * then re-enables the video offer.
 */
using UnityEngine;
using System.Collections;

public class PlayerHUD : MonoBehaviour 
{
	private PlayerStatus playerStatus;

 	private GUIMenuInGame guiMenuInGame;

    private GUIRects guiRects;

	private GUISkin guiSkin;

	private GUISkin ouyaSkin;

	/// <summary>
	/// Length of the revive countdown in seconds. Update compares against it, and OnGUI divides by
	/// it to size the countdown bar.
	/// </summary>
	private float tempoParaSalvar  = 2.0f;

	private float contandoTempo;

	/// <summary>
	/// Set when the player declines the video; while true, both Update and OnGUI skip the video
	/// path and show the emerald panel. EfeitoReviver clears it.
	/// </summary>
	private bool pulouRewardedAd;

	private bool revivendo;

	/// <summary>
	/// Alpha of the white overlay. EfeitoReviver lowers it by 1 per second, so the fade lasts about
	/// one second.
	/// </summary>
	private float alfaRevivendo = 1.0f;

	private Textos textos;

	[System.NonSerializedAttribute]
	private static Texture2D botaoLojaGamepad;

	/// <summary>
	/// Loads the texture only once and only on OUYA; on every other device the field stays null.
	/// </summary>
	private static Texture2D GetBotaoLojaGamepad()
	{
		if (botaoLojaGamepad == null && GameInfo.GetTipoAndroid() == TipoAndroid.OUYA) 
			botaoLojaGamepad = Resources.Load("GUI/Ouya/OUYA_Y") as Texture2D;
		
		return botaoLojaGamepad;
	}

	/// <summary>
	/// Same layout as HUDCompacto, but the shop slot is a plain label and cannot be clicked, so
	/// nothing is returned.
	/// </summary>
	public static void HUDSemBotaoLoja(int _moedas, int _esmeraldas)
	{
		GUI.BeginGroup (new Rect (12, 12, 392, 79));
			GUI.Label (new Rect (60, 0, 588, 79), string.Empty, "hud");
			GUI.Label (new Rect (130, 24, 120, 40), _moedas.ToString (), "textoNormalEsquerda");
			GUI.Label (new Rect (310, 24, 120, 40), _esmeraldas.ToString (), "textoNormalEsquerda");
            GUI.Label(new Rect(0, 0, 79, 79), string.Empty, "botaoLojaInativo");
		GUI.EndGroup ();
	}

	/// <summary>
	/// Returns true only on the frame the shop button is clicked. The gamepad icon sits inside that
	/// button's 79x79 area, and its own click result is ignored.
	/// </summary>
	public static bool HUDCompacto(int _moedas, int _esmeraldas)
	{
		bool retorno = false;

		GUI.BeginGroup (new Rect (12, 12, 392, 120));
			GUI.Label (new Rect (60, 0, 588, 79), string.Empty, "hud");
			GUI.Label (new Rect (130, 24, 120, 40), _moedas.ToString (), "textoNormalEsquerda");
			GUI.Label (new Rect (310, 24, 120, 40), _esmeraldas.ToString (), "textoNormalEsquerda");
            if (GUI.Button(new Rect(0, 0, 79, 79), string.Empty, "botaoLoja"))
                retorno = true;

			if(GameInfo.UtilizandoGamepad())
            	GUI.Button (new Rect (15, 15, 48, 48), GetBotaoLojaGamepad(), GUIStyle.none);
		GUI.EndGroup ();

        return retorno;
	}

	/// <summary>
	/// Extends the compact layout with latifas and the distance, inside a 667-wide group. Like
	/// HUDCompacto, it reports a shop click through the return value.
	/// </summary>
	public static bool HUDCompleto(int _moedas, int _esmeraldas, int _latifas, int _distancia)
	{
		bool retorno = false;

		GUI.BeginGroup (new Rect (12, 12, 667, 79));
			GUI.Box (new Rect (60, 0, 588, 79), string.Empty, "hud");
            GUI.Label (new Rect (130, 24, 120, 40), _moedas.ToString (), "textoNormalEsquerda");
			GUI.Label (new Rect (310, 24, 120, 40), _esmeraldas.ToString (), "textoNormalEsquerda");
            if (GUI.Button(new Rect(0, 0, 79, 79), string.Empty, "botaoLoja")) retorno = true;

			if(GameInfo.UtilizandoGamepad()) 
				GUI.Button (new Rect (15, 15, 48, 48), GetBotaoLojaGamepad(), GUIStyle.none);

			GUI.Label (new Rect (450, 24, 40, 40), _latifas.ToString (), "textoNormalEsquerda");
			GUI.Label (new Rect (484, 24, 130, 40), _distancia + " m", "textoNormalDireita");
		GUI.EndGroup ();

		return retorno;
	}

	public void Awake()
	{
		// PlayerStatus must be on the same GameObject, since it is used without null checks
		// everywhere else. The menu component added here is removed in OnDestroy.
		playerStatus = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		guiMenuInGame = (GUIMenuInGame)gameObject.AddComponent(typeof(GUIMenuInGame));
	}

	// Use this for initialization
	public void Start () 
	{
		guiSkin = Resources.Load ("Skins/Interface") as GUISkin;

		guiRects = GUIRects.GetInstance ();
		
		contandoTempo = 0;

		pulouRewardedAd = false;

		// ouyaSkin stays null on other devices, yet OnGUI still assigns it on the gamepad path
		// before restoring guiSkin.
		if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
			ouyaSkin = Resources.Load ("Skins/Ouya") as GUISkin;
		
		textos = Textos.GetInstance ();
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if (playerStatus.Morrendo ()) 
		{
			// The death logic waits until the body has nearly stopped (speed under 1).
			if (GetComponent<Rigidbody>().velocity.magnitude < 1) 
			{
				UnityAdsRewardedResult res = RewardedAdsManager.GetResultado();
				// The video is offered only past a position threshold. For example, if the last
				// video finished at x = 2000, the offer appears only once x exceeds 3000.
				if(RewardedAdsManager.TemVideo() && !pulouRewardedAd &&
				   playerStatus.gameObject.transform.position.x > (RewardedAdsManager.GetUltimaPosXQueCompletouVideo() + 1000))
				{
					switch(res)
					{
						case UnityAdsRewardedResult.AGUARDANDO: break;

						case UnityAdsRewardedResult.ASSISTINDO: break;

						// Records the current x so the next offer needs 1000 more units. It then
						// revives through SalvarJogador(false), whereas the emerald-paid paths
						// pass true.
						case UnityAdsRewardedResult.CONCLUIDO: 
							RewardedAdsManager.SetUltimaPosXQueCompletouVideo(playerStatus.gameObject.transform.position.x);
							StartCoroutine(playerStatus.SalvarJogador(false));
							break;
					}
				}
				else
				{
					// While a video is playing, the countdown is frozen.
					if(res != UnityAdsRewardedResult.ASSISTINDO)
					{
						// contandoTempo is not reset here, so once it reaches tempoParaSalvar,
						// NaoSalvar runs on this frame and every later frame until something
						// resets it.
						if (contandoTempo >= tempoParaSalvar) 						
								playerStatus.NaoSalvar ();


						// The increment comes after the check, so the threshold is seen one frame
						// after it is crossed.
						contandoTempo += Time.deltaTime;

						if(GameInfo.UtilizandoGamepad())
						{	
							// Fire1 revives only when the emeralds cover the cost.
							if(playerStatus.GetEsmeraldas() >= playerStatus.GetCustoParaSalvar())
							{									
								if(Input.GetButtonDown("Fire1"))
								{
									contandoTempo = 0;
									SalvarJogador();
								}
							}

							// Fire2 only restarts the countdown.
							if(Input.GetButtonDown("Fire2"))
							{
								contandoTempo = 0;
							}
						}						
					}
				}
			}
		} 
		else if(playerStatus.GetDistanciaPercorridaEmInt() % 800 == 0 && !playerStatus.Morrendo())
			FalasQualario.Rimar();
	}

	public void OnGUI()
	{
		// The matrix is set first so that every rectangle below is in guiRects' reference
		// resolution.
		GUI.matrix = guiRects.matrix;

		if(guiSkin)
			GUI.skin = guiSkin;

		// Nothing is drawn while the shop is open, including the death panels.
		if(MenuLoja.LojaAberta()) return;

		if(revivendo)
		{
			Color c = GUI.color;
			c.a = alfaRevivendo;
			GUI.color = c; 
			GUI.Box (guiRects.telaBranca, string.Empty, "4x4branco");
			// The alpha is restored to 1 so that the controls drawn later are opaque.
			c = GUI.color;
			c.a = 1;
			GUI.color = c;
		}

		if(MenuInGame.Pausado())
		{
			GUI.BeginGroup(new Rect(117, 72, 544, 101));
				GUI.Box(new Rect(0, 0, 544, 101), string.Empty, "boxMelhores");
	
				GUI.Label(new Rect(30, 20, 76, 32), playerStatus.GetMelhores("m").ToString(), "textoNormalEsquerda");
				GUI.Label(new Rect(210, 20, 76, 32), playerStatus.GetMelhores("e").ToString(), "textoNormalEsquerda");
				GUI.Label(new Rect(344, 20, 30, 32), playerStatus.GetMelhores("l").ToString(), "textoNormalEsquerda");
				GUI.Label(new Rect(410, 20, 100, 32), playerStatus.GetMelhores("d") + " m ", "textoNormalDireita");
	
				GUI.Label(new Rect(188, 68, 166, 32), textos.GetTexto(TextosEnum.RECORDES), "textoNormalCentro");
			GUI.EndGroup();
		}

		// A shop click while dying restarts the countdown, so time spent in the shop does not run
		// it out.
		if (HUDCompleto (playerStatus.GetMoedas (), playerStatus.GetEsmeraldas (), playerStatus.GetLatifas (), playerStatus.GetDistanciaPercorridaEmInt ()))
		{
			guiMenuInGame.AbrirLoja();
			if(playerStatus.Morrendo()) contandoTempo = 0;
		}

		int larguraResistencia = 0;
		int larguraAtaque = 0;

		// This compares exact types, so a subclass of these controllers gets no bars.
		if (playerStatus.GetPlayerController ().GetType () == typeof(CameloBlindadoController)) 
		{
			CameloBlindadoController pc = playerStatus.GetPlayerController () as CameloBlindadoController;

			// Each resistance point is 24 wide plus 18 of padding; a maximum of 5 gives 138.
			larguraResistencia = 18 + 24 * pc.GetMaxResistencia ();

			GUI.BeginGroup (guiRects.grResistencia);
				GUI.Label (new Rect (27, 16, larguraResistencia, 42), string.Empty, "boxBgTransparente");
	
				// The group's width, 24 per point, clips a 360-wide sprite. Below the maximum, the
				// sprite's left part shows. At the maximum, the sprite is shifted so its right end
				// shows instead: with resistance 5, x = -360 + 120 = -240.
				GUI.BeginGroup(new Rect(41, 20, 24 * pc.GetResistencia (), 34));
				
					if (pc.GetResistencia () < pc.GetMaxResistencia ())
						GUI.Label (new Rect (0, 0, 360, 34), string.Empty, "barraResistencia");
					else 
						GUI.Label (new Rect (-360 + 24 * pc.GetResistencia (), 0, 360, 34), string.Empty, "barraResistencia");
				
				GUI.EndGroup ();
				
				GUI.Label (new Rect (0, 0, 55, 67), string.Empty, "escudo");
			
				ArmaduraRegenerativa ar = ArmaduraRegenerativa.GetInstance();
				// The grey shield covers the top share 1 - percentage of the icon. At 0.25 that is
				// about 50 of its 67 pixels.
				if(ar && ar.GetTempoPorcentagem() > 0)
				{
					GUI.BeginGroup(new Rect(0, 0, 55, 67 * (1 - ar.GetTempoPorcentagem())));
						GUI.Label(new Rect(0, 0, 55, 67), string.Empty, "escudoPB");	
					GUI.EndGroup();
				}
			GUI.EndGroup ();
	
			if (pc.GetArma().GetMaxTiros() > 0) 
			{

				// The attack bar is placed after the resistance box; with a resistance maximum of
				// 5, x = 138 + 50 = 188.
				guiRects.grAtaque.x = larguraResistencia + 50;
				GUI.BeginGroup (guiRects.grAtaque);
					// For example, 3 shots give 10 + 72 = 82.
					larguraAtaque = 10 + 24 * pc.GetArma().GetMaxTiros();
	
					GUI.Label (new Rect (32, 16, larguraAtaque, 42), string.Empty, "boxBgTransparente");
	
					if (pc.GetArma().GetNumTiros() > 0) 
					{
						GUI.BeginGroup(new Rect(38, 20, 24 * pc.GetArma().GetNumTiros(), 34));	
							if (pc.GetArma().GetNumTiros() < pc.GetArma().GetMaxTiros())
								GUI.Label (new Rect (0, 0, 360, 34), string.Empty, "barraDeAtaque");
							else 
								GUI.Label (new Rect ((-360 + 24 * pc.GetArma().GetNumTiros()), 0, 360, 34), string.Empty, "barraDeAtaque");
						GUI.EndGroup ();
					} 
					else
					{
						// While out of shots, the bar fills as the recharge proceeds: with 1 s of
						// 4 s left, the fill is 0.75 * larguraAtaque.
						GUI.BeginGroup(new Rect(38, 20, larguraAtaque * (1 - (pc.GetArma().GetTempoRestanteParaCarregar() / pc.GetArma().GetTempoParaCarregar())), 34));	
						
							// Drawn 2 pixels left and 8 narrower than the box, so the growing
							// group reveals it from the left as the recharge proceeds.
							GUI.Label (new Rect (-2, 0, larguraAtaque - 8, 34), string.Empty, "barra");
						GUI.EndGroup ();
					}

					GUI.Label (new Rect (0, 0, 70, 70), string.Empty, "espada");
					
					
				GUI.EndGroup ();
			}
		} 
		else if((playerStatus.GetPlayerController().GetType() == typeof(CameloZumbiController)) || 
				(playerStatus.GetPlayerController().GetType() == typeof(NaveMamilosController)) ||
				(playerStatus.GetPlayerController().GetType() == typeof(DragaoController)))
		{
			// CameloZumbiController sets only the resistance values, so its attack values stay
			// zero and its attack bar is skipped below.
			int max = 0, res = 0, maxAtk = 0, atk = 0;
			float tempoParaCarregar = 0, tempoRestanteParaCarregar = 0;

			if (playerStatus.GetPlayerController().GetType() == typeof(CameloZumbiController))
			{
				CameloZumbiController c = playerStatus.GetPlayerController() as CameloZumbiController;
				max = c.GetMaxResistencia();
				res = c.GetResistencia();
			}

			if (playerStatus.GetPlayerController().GetType() == typeof(NaveMamilosController))
			{
				NaveMamilosController c = playerStatus.GetPlayerController() as NaveMamilosController;
				max 					= c.GetMaxResistencia();
				res 					= c.GetResistencia();
				maxAtk 					= c.GetMaxTiros();
				atk 			 		= c.GetNumTiros();
				tempoRestanteParaCarregar = c.GetTempoRestanteParaCarregar();
            	tempoParaCarregar   	  = c.GetTempoParaCarregar();
			}

			if (playerStatus.GetPlayerController().GetType() == typeof(DragaoController))
			{
				DragaoController c = playerStatus.GetPlayerController() as DragaoController;
				max 					= c.GetMaxResistencia();
				res 					= c.GetResistencia();
				maxAtk 					= c.GetMaxTiros();
				atk 			 		= c.GetNumTiros();
				tempoRestanteParaCarregar = c.GetTempoRestanteParaCarregar();
				tempoParaCarregar   	  = c.GetTempoParaCarregar();
			}

			larguraResistencia = 18 + 24 * max;

			GUI.BeginGroup (guiRects.grResistencia);
			GUI.Label (new Rect (27, 16, larguraResistencia, 42), string.Empty, "boxBgTransparente");
			
			GUI.BeginGroup(new Rect(41, 20, 24 * res, 34));
			
			if (res < max)
				GUI.Label (new Rect (0, 0, 360, 34), string.Empty, "barraResistencia");
			else 
				GUI.Label (new Rect (-360 + 24 * res, 0, 360, 34), string.Empty, "barraResistencia");
			
			GUI.EndGroup ();
			
			GUI.Label (new Rect (0, 0, 55, 67), string.Empty, "escudo");

			GUI.EndGroup ();	

			// Only these two controllers have an attack bar. The drawing mirrors the
			// CameloBlindadoController branch, using the values copied above.
			if (
				playerStatus.GetPlayerController().GetType() == typeof(NaveMamilosController) ||
				playerStatus.GetPlayerController().GetType() == typeof(DragaoController)
			) 
			{
				if (maxAtk > 0) 
				{							
					guiRects.grAtaque.x = larguraResistencia + 50;
					GUI.BeginGroup (guiRects.grAtaque);
						larguraAtaque = 10 + 24 * maxAtk;
						
						GUI.Label (new Rect (32, 16, larguraAtaque, 42), string.Empty, "boxBgTransparente");
						
						if (atk > 0) 
						{
							GUI.BeginGroup(new Rect(38, 20, 24 * atk, 34));	
							if (atk <  maxAtk)
								GUI.Label (new Rect (0, 0, 360, 34), string.Empty, "barraDeAtaque");
							else 
								GUI.Label (new Rect ((-360 + 24 * atk), 0, 360, 34), string.Empty, "barraDeAtaque");
							GUI.EndGroup ();
						} 
						else
						{
							GUI.BeginGroup(new Rect(38, 20, larguraAtaque * (1 - (tempoRestanteParaCarregar/tempoParaCarregar)), 34));	
							
							GUI.Label (new Rect (-2, 0, larguraAtaque - 8, 34), string.Empty, "barra");
							GUI.EndGroup ();
						}
						
						GUI.Label (new Rect (0, 0, 70, 70), string.Empty, "espada");
					
					GUI.EndGroup ();
				}
			}
		}

		// Unlike Update, this also requires the game to be unpaused, so the panels hide during a
		// pause while Update's countdown logic still runs.
		if(playerStatus.Morrendo())
		{			
			if (GetComponent<Rigidbody>().velocity.magnitude < 1 && !MenuInGame.Pausado()) 
			{
				if(RewardedAdsManager.TemVideo() && !pulouRewardedAd &&
				   playerStatus.gameObject.transform.position.x > (RewardedAdsManager.GetUltimaPosXQueCompletouVideo() + 1000))
				{

					// Shown under the same condition Update uses to wait for the video result.
					GUI.BeginGroup (guiRects.grAssistirVideoAd);
					GUI.Label(new Rect(0, 0, 700, 400), string.Empty, "boxBgTransparente");
					GUI.Label (new Rect (10, 50, 680, 200), textos.GetTexto(TextosEnum.FR035), "textoMedioGrandeCentro");
					if (GUI.Button (new Rect (100, 280, 200, 94), textos.GetTexto (TextosEnum.SIM), "botao")) 
					{
						RewardedAdsManager.MostrarVideo();							
					}
					if (GUI.Button (new Rect (400, 280, 200, 94),  textos.GetTexto (TextosEnum.NAO), "botao"))
					{
						pulouRewardedAd = true;
						// Declining moves the stored position 500 ahead of the player. The next
						// offer then needs x beyond the current position plus 1500, and stays off
						// until EfeitoReviver clears pulouRewardedAd.
						RewardedAdsManager.SetUltimaPosXQueCompletouVideo(playerStatus.gameObject.transform.position.x + 500);
					}
					GUI.EndGroup();
				}
				else
				{
					GUI.BeginGroup (guiRects.grSalvarJogador);
					GUI.Label(new Rect(0, 0, 430, 300), string.Empty, "boxBgTransparente");

					GUI.Label(new Rect(130, 30, 98, 75), string.Empty, "esmeralda");
					GUI.Label (new Rect (232, 50, 110, 62), "x " + playerStatus.GetCustoParaSalvar(), "textoMedioGrandeEsquerda");

					GUI.Label(new Rect(23, 120, 382, 48), string.Empty, "boxBgTransparente");
                    // The fill is proportional to elapsed time; after 1 of 2 seconds it is 187 of
                    // 374 pixels.
                    GUI.BeginGroup(new Rect(27, 124, 374 * contandoTempo / tempoParaSalvar, 40));
                    GUI.Label(new Rect(0, 0, 374, 40), string.Empty, "barra");
                    GUI.EndGroup();

					if(GameInfo.UtilizandoGamepad())
					{	
						if(playerStatus.GetEsmeraldas() >= playerStatus.GetCustoParaSalvar())
						{
							GUI.Label(new Rect(0, 180, 430, 30), textos.GetTexto(TextosEnum.PRESSIONE), "textoNormalCentro");
							// The OUYA skin is swapped in only for the button icon, then guiSkin
							// is restored for the text.
							GUI.skin = ouyaSkin;
								GUI.Label(new Rect(196, 210, 40, 40), string.Empty, "btU");
							if(guiSkin) GUI.skin = guiSkin;
							GUI.Label(new Rect(0, 260, 430, 30), textos.GetTexto(TextosEnum.FR005), "textoNormalCentro");	
						}
						else
						{
							GUI.Label(new Rect(0, 180, 430, 30), textos.GetTexto(TextosEnum.PRESSIONE), "textoNormalCentro");
							GUI.skin = ouyaSkin;	
							GUI.Label(new Rect(196, 210, 40, 40), string.Empty, "btY");
							if(guiSkin) GUI.skin = guiSkin;
							GUI.Label(new Rect(0, 260, 430, 30), textos.GetTexto(TextosEnum.FR013), "textoNormalCentro");	
						}
					}
					else
					{
						if(playerStatus.GetEsmeraldas() >= playerStatus.GetCustoParaSalvar())
						{
							// Naming the buttons lets focus be set on them by name.
							GUI.SetNextControlName("btSalvar");
							if (GUI.Button(new Rect(89, 190, 257, 94), textos.GetTexto(TextosEnum.REVIVER), "botao"))
							{					
								contandoTempo = 0;
								StartCoroutine(playerStatus.SalvarJogador(true));
							}
						}
						else
						{
							GUI.SetNextControlName("btComprar");
							if (GUI.Button(new Rect(64, 190, 300, 100), textos.GetTexto(TextosEnum.ADQUIRIR_ESMERALDAS), "botao"))
							{					
								contandoTempo = 0;
								// Selects item category 1 before opening the shop, for players who
								// cannot afford the revive.
								MenuLoja.SetTipoItens(1);
								guiMenuInGame.AbrirLoja();
							}
						}
					}
					GUI.EndGroup();
				}
			}
		}
	}

	/// <summary>
	/// A coroutine started elsewhere after a revive. After the fade ends, it resets the alpha,
	/// re-enables the video offer and calls RewardedAdsManager.Aguardar, ready for the next death.
	/// </summary>
	public IEnumerator EfeitoReviver()
	{
		revivendo = true;
		while(alfaRevivendo > 0)
		{
			alfaRevivendo -= 1 * Time.deltaTime;
			yield return null;
		}

		revivendo = false;
		alfaRevivendo = 1;
		pulouRewardedAd = false;
		RewardedAdsManager.Aguardar();
	}

	/// <summary>
	/// The emerald-paid revive used by the gamepad Fire1 path, matching the on-screen REVIVER
	/// button.
	/// </summary>
	public void SalvarJogador()
	{
		StartCoroutine(playerStatus.SalvarJogador(true));
		contandoTempo = 0;
	}

	public PlayerStatus GetPlayerStatus(){return playerStatus;}

	public void OnDestroy()
	{
		// Removes the component this one added in Awake.
		Destroy(guiMenuInGame);
	}
}

/*
 * Draws the in-game shop window with Unity's immediate-mode GUI and routes the player's choices to
 * purchase methods inherited from MenuLoja. Start loads the skins and the shared layout and text
 * helpers, and OnEnable reports a screen view. OnGUI then redraws the window on every GUI event: a
 * status message while the shop is busy, or one of five layouts chosen by tipoLoja when it is
 * waiting for the user. Each pass also rebuilds the list of named, focusable buttons and hands it
 * to GUIGamepad. Update reads Back and gamepad input, and AcionarBotao maps the focused button's
 * name back to the same action a click would run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUILoja : MenuLoja
{
	/// <summary>
	/// Screen name given to AnalyticsHelper.SendScreenView each time the component is enabled. The
	/// constructor sets it to "Menu Loja".
	/// </summary>
	protected string tagAnalytics;
	protected GUISkin guiSkin;
	/// <summary>
	/// Public so it can be assigned in the Inspector; Start loads it from Resources only when
	/// nothing was assigned. OnGUI uses it only while the product area is drawn in the
	/// waiting-for-user state.
	/// </summary>
	public GUISkin lojaGuiSkin;
	/// <summary>
	/// Loaded only in OnEnable and only on OUYA, so it stays null on other platforms; OuyaGUI runs
	/// only on OUYA and is the only place it is applied.
	/// </summary>
	protected GUISkin ouyaSkin;
	protected GUIRects guiRects;
	protected Textos textos;
	/// <summary>
	/// Names of the buttons that can take gamepad focus during the current OnGUI pass. Each name is
	/// pushed here and also set with GUI.SetNextControlName so that GUI.FocusControl and
	/// AcionarBotao can find the button.
	/// </summary>
	protected UnityScript.Lang.Array arrayBotoes;

	// Hooks of the in-game shop (GUILojaInGame overrides them).
	public virtual void SetMenuInGame(MenuInGame m) {}
	public virtual void PausarJogo() {}

	public GUILoja()
	{
		tagAnalytics = "Menu Loja";
	}
	
	/// <summary>
	/// Runs the base Start first, then fills the fields OnGUI needs every frame. OnGUI reads
	/// guiRects and textos without null checks, so they must be set here before any drawing
	/// happens.
	/// </summary>
	public override void Start()
	{
		base.Start();
		
		// The general interface skin is loaded from Resources on every Start. OnGUI checks it for
		// null before using it, so a missing asset leaves the current skin in place.
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		if(!lojaGuiSkin)
			lojaGuiSkin = Resources.Load("Skins/LojaGuiSkin") as GUISkin;
		
		guiRects = GUIRects.GetInstance();
		textos = Textos.GetInstance();
	}
	
	/// <summary>
	/// Runs each time the shop is shown, after the base OnEnable. On OUYA it loads the controller
	/// skin and calls GUIGamepad.ZerarIndice before any OnGUI pass of this showing.
	/// </summary>
	public override void OnEnable()
	{
		base.OnEnable();
		
		if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
		{
			ouyaSkin = Resources.Load("Skins/Ouya") as GUISkin;
			GUIGamepad.ZerarIndice();
		}
		
		// Sent on every enable rather than once in Start, so each time the shop is reopened it
		// counts as a new screen view.
		AnalyticsHelper.SendScreenView(tagAnalytics);
	}
	
	// Controles e vizualizacoes GUI;
	public override void OnGUI()
	{
		// Applies the shared scaling matrix so that every fixed Rect below is in one virtual
		// coordinate space. For example, the product slots at x = 175 to 935 stay in place at any
		// screen size.
		GUI.matrix = guiRects.matrix;
		
		// Caso esteja utilizando a OUYA
		if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
		{
			// Draws the OUYA button hints with ouyaSkin first, then moves keyboard focus to the
			// control whose name GUIGamepad reports as active. That name must match one given to
			// GUI.SetNextControlName later in this pass.
			OuyaGUI();
			GUI.FocusControl(GUIGamepad.GetBotaoAtivo());
		}

		// This resets the skin after OuyaGUI, so the HUD and the window frame always use the
		// general interface skin when it loaded.
		if(guiSkin)
			GUI.skin = guiSkin;
		
		// The coin and emerald totals are drawn outside the shop group, so they are not clipped or
		// offset by grLoja.
		PlayerHUD.HUDSemBotaoLoja(playerStatus.GetMoedas(), playerStatus.GetEsmeraldas());
		
		// A new list on every OnGUI call. Unity calls OnGUI several times per frame, once for each
		// event type, and each pass describes the buttons that are on screen right now.
		arrayBotoes = new UnityScript.Lang.Array();

		// Grupo da Janela da Loja - INICIO
		GUI.BeginGroup(guiRects.grLoja);
		
		// Menu Center
		GUI.Label(guiRects.bgBoxMenus, string.Empty, "boxBgTransparente");
		
		// Titulo DO menu;
		if(tipoLoja != 3)
		{
			// The title and the divider under it are drawn for every shop type except 3, whose
			// free-gift panel is drawn without a title.
			GUI.Label(guiRects.lbTituloMenus, textos.GetTexto(TextosEnum.LOJA), "textoGrandeCentro");
			GUI.Label(new Rect(271, 206, 738, 4), string.Empty, "4x4branco");
		}
		
		// Fazendo troca de itens para as lojas;
		if(GetEstadoLoja() != MenuLoja.EstadoLoja.AGUARDANDO_USUARIO)
		{
			// In any state other than waiting for the user, only a centered message is drawn and
			// no product buttons appear. The chain covers eight states, and most of them append
			// "..." to show work in progress. A state not listed here draws nothing in the message
			// area.
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.BUSCANDO)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.FR010) + "...", "textoMedioGrandeCentro");
			} else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.INDISPONIVEL)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.FR011), "textoMedioGrandeCentro");	
			}
			else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.ENTREGANDO)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.FR012) + "...", "textoMedioGrandeCentro");	
			}
			else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.CONECTANDO)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.CONECTANDO) + "...", "textoMedioGrandeCentro");	
			}
			else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.COMPRANDO)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.TRABALHANDO) + "...", "textoMedioGrandeCentro");	
			}
			else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.BUSCANDO_COMPRADOS)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.FR015) + "...", "textoMedioGrandeCentro");	
			}
			else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.COMPRAS_NAO_ENCONTRADAS)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.FR016) + "...", "textoMedioGrandeCentro");	
			}
			else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.COMPRAS_RESGATADAS)
			{
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.FR017) + "...", "textoMedioGrandeCentro");	
			}
			else
			if(GetEstadoLoja() == MenuLoja.EstadoLoja.PRODUTO_JA_ADQUIRIDO)
			{
				// Unlike most messages in this chain, this one and the unavailable message get no
				// trailing dots because they do not describe ongoing work.
				GUI.Label(new Rect(271, 350, 738, 50), textos.GetTexto(TextosEnum.FR025), "textoMedioGrandeCentro");	
			}
		}else{
			// The shop skin is applied only for the product area. It is swapped back to guiSkin
			// before the outer group ends.
			if(lojaGuiSkin)
				GUI.skin = lojaGuiSkin;
		
			// Shop type 0 shows a two-tab selector and a grid of ten packs for the selected
			// currency. The static MenuLoja.tipoItens holds the chosen tab: 0 for coins and 1 for
			// emeralds.
			if(tipoLoja == 0)
			{
				// Botao para trocar o tipo de itens;
				GUI.BeginGroup(new Rect(280, 135, 450, 72));
				{
					// The selected tab is drawn as a label with the "botaoSelecionado" style and
					// the other tab as a button. Clicking the button flips tipoItens, and the next
					// OnGUI pass draws the other grid.
					if(MenuLoja.tipoItens == 0)
					{
						GUI.Label(new Rect(0, 0, 109, 94), string.Empty, "botaoSelecionado");
						GUI.Label(new Rect(25, 16, 50, 50), string.Empty, "moeda");
						
						if(GUI.Button(new Rect(100, 0, 109, 94), string.Empty, "botao"))
							MenuLoja.tipoItens = 1;
						GUI.Label(new Rect(126, 21, 50, 40), string.Empty, "esmeraldas00");
					}
					else
					if(MenuLoja.tipoItens == 1)
					{
						if(GUI.Button(new Rect(0, 0, 109, 94), string.Empty, "botao"))
							MenuLoja.tipoItens = 0;
						
						GUI.Label(new Rect(25, 16, 50, 50), string.Empty, "moeda");
						GUI.Label(new Rect(100, 0, 109, 94), string.Empty, "botaoSelecionado");
						GUI.Label(new Rect(126, 21, 50, 40), string.Empty, "esmeraldas00");
					}
				}
				GUI.EndGroup();
				
				// Coin grid: five columns 190 units apart (x = 175, 365, 555, 745, 935) and two
				// rows at y = 222 and y = 474. Every slot is 170×250 and has its own group, so the
				// inner rects repeat the same local offsets.
				if(MenuLoja.tipoItens == 0)
				{
				// ITENS PARA COMPRAR;
				
				// Moedas 1;
				GUI.BeginGroup(new Rect(175, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(40, 54, 94, 120), string.Empty, "moedas00");
					
					// The name is pushed before the price check. If the product has no price, the
					// name stays in the list even though only an inactive label with that name's
					// slot is drawn and no control carries the name.
					arrayBotoes.Push("btComprarProduto0");
					// An empty price means the product can't be bought right now. A non-clickable
					// "unavailable" label takes the place of the button at the same position.
					if(produtos[0].preco != string.Empty)
					{
						// The name is given to the button right after it, so GUI.FocusControl can
						// highlight it and AcionarBotao can match the same string.
						GUI.SetNextControlName("btComprarProduto0"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[0].preco, "botao"))
							ComprarProduto(produtos[0]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					// The quantity caption is drawn last, on top of the background at y = 12. It
					// is shown even when the price is empty.
					GUI.Label(new Rect(0, 12, 170, 30), produtos[0].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 2;
				GUI.BeginGroup(new Rect(365, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(40, 54, 94, 120), string.Empty, "moedas_p014");
					
					// This slot and the other slots for products 11 to 20 are given no control
					// name and are not added to arrayBotoes. As a result they can only be clicked
					// and never receive gamepad focus, and AcionarBotao has no case for them.
					if(produtos[11].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[11].preco, "botao"))
							ComprarProduto(produtos[11]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[11].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				// Moedas 3;
				GUI.BeginGroup(new Rect(555, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "moedas01");
					
					arrayBotoes.Push("btComprarProduto1");
					if(produtos[1].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto1"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[1].preco, "botao"))
								ComprarProduto(produtos[1]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[1].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 4;
				GUI.BeginGroup(new Rect(745, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "moedas02");
					
					arrayBotoes.Push("btComprarProduto2");
					if(produtos[2].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto2"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[2].preco, "botao"))
								ComprarProduto(produtos[2]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[2].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 5;
				GUI.BeginGroup(new Rect(935, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "moedas03");
					
					arrayBotoes.Push("btComprarProduto3");
					if(produtos[3].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto3"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[3].preco, "botao"))
								ComprarProduto(produtos[3]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[3].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 6;
				GUI.BeginGroup(new Rect(175, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "moedas_p015");
					
					if(produtos[12].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[12].preco, "botao"))
							ComprarProduto(produtos[12]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[12].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 7;
				GUI.BeginGroup(new Rect(365, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "moedas04");
					
					// The fourth named coin button is the one for product index 9. The indices are
					// not in order: the coin slots use 0, 11, 1, 2, 3, 12, 9, 13, 14 and 15.
					arrayBotoes.Push("btComprarProduto9");
					if(produtos[9].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto9"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[9].preco, "botao"))
							ComprarProduto(produtos[9]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[9].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 8;
				GUI.BeginGroup(new Rect(555, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(2, 54, 170, 120), string.Empty, "moedas_p016");
					
					if(produtos[13].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[13].preco, "botao"))
							ComprarProduto(produtos[13]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[13].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 9;
				GUI.BeginGroup(new Rect(745, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(3, 54, 170, 120), string.Empty, "moedas_p017");
					
					if(produtos[14].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[14].preco, "botao"))
							ComprarProduto(produtos[14]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[14].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Moedas 10;
				GUI.BeginGroup(new Rect(935, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxMoedas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "moedas_p018");
					
					if(produtos[15].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[15].preco, "botao"))
							ComprarProduto(produtos[15]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[15].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				}
				// ITENS PARA COMPRAR;
				
				// Se for a Opcao de comprar esmeraldas abre esta parte;
				
				if(MenuLoja.tipoItens == 1)
				{
				// ITENS PARA COMPRAR;
				
				// Esmeraldas 1;
				GUI.BeginGroup(new Rect(175, 222, 170, 250));
				{
					// The emerald grid uses the same ten positions as the coin grid. Named buttons
					// here are for products 4, 5, 6, 7 and 10, and products 16 to 20 are
					// click-only.
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(34, 70, 100, 77), string.Empty, "esmeraldas00");
					
					arrayBotoes.Push("btComprarProduto4");
					if(produtos[4].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto4"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[4].preco, "botao"))
							ComprarProduto(produtos[4]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[4].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 2;
				GUI.BeginGroup(new Rect(365, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas_p019");
					
					if(produtos[16].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[16].preco, "botao"))
							ComprarProduto(produtos[16]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[16].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				// Esmeraldas 3;
				GUI.BeginGroup(new Rect(555, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas01");
					
					arrayBotoes.Push("btComprarProduto5");
					if(produtos[5].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto5"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[5].preco, "botao"))
							ComprarProduto(produtos[5]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[5].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 4;
				GUI.BeginGroup(new Rect(745, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas02");
					
					arrayBotoes.Push("btComprarProduto6");
					if(produtos[6].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto6"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[6].preco, "botao"))
							ComprarProduto(produtos[6]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[6].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 5;
				GUI.BeginGroup(new Rect(935, 222, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas_p007");
					
					arrayBotoes.Push("btComprarProduto7");
					if(produtos[7].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto7"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[7].preco, "botao"))
							ComprarProduto(produtos[7]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[7].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 6;
				GUI.BeginGroup(new Rect(175, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas03");
					
					if(produtos[17].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[17].preco, "botao"))
							ComprarProduto(produtos[17]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[17].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 7;
				GUI.BeginGroup(new Rect(365, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas04");
					
					arrayBotoes.Push("btComprarProduto10");
					if(produtos[10].preco != string.Empty)
					{
						GUI.SetNextControlName("btComprarProduto10"); // BT
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[10].preco, "botao"))
							ComprarProduto(produtos[10]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[10].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 8;
				GUI.BeginGroup(new Rect(555, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas_p021");
					
					if(produtos[18].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[18].preco, "botao"))
							ComprarProduto(produtos[18]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[18].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 9;
				GUI.BeginGroup(new Rect(745, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas_p022");
					
					if(produtos[19].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[19].preco, "botao"))
							ComprarProduto(produtos[19]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[19].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				
				
				// Esmeraldas 10;
				GUI.BeginGroup(new Rect(935, 474, 170, 250));
				{
					GUI.Label(new Rect(0, 0, 170, 208), string.Empty, "bgBoxEsmeraldas");
					GUI.Label(new Rect(0, 54, 170, 120), string.Empty, "esmeraldas_p023");
					
					if(produtos[20].preco != string.Empty)
					{
						if(GUI.Button(new Rect(-5, 171, 185, 78), produtos[20].preco, "botao"))
							ComprarProduto(produtos[20]);
					}
					else
						GUI.Label(new Rect(-5, 171, 185, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 12, 170, 30), produtos[20].GetQuantidadeString().ToString(), "textoNormalCentro");
				}
				GUI.EndGroup();
				}
				// ITENS PARA COMPRAR;
			}
			else if(tipoLoja == 1)
			{
				// Botao de Remover Ads;
				GUI.BeginGroup(new Rect(270, 260, 740, 250));
				{
					// Botao Comprar.
					if(produtos[8].preco != string.Empty)
					{
						// Shop type 1 uses product 8 for its price and for its title and
						// description, and the button calls RemoverAds instead of ComprarProduto.
						// The button is not added to arrayBotoes, so it can't take gamepad focus.
						if(GUI.Button(new Rect(28, 164, 180, 78), produtos[8].preco, "botao"))
							RemoverAds();
					}
					else
						GUI.Label(new Rect(0, 164, 238, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 10, 740, 60), produtos[8].nome, "textoGrandeEsquerda");
					GUI.Label(new Rect(0, 80, 740, 68), produtos[8].descricao, "textoMedioEsquerda");
				}
				GUI.EndGroup();
				
				// Botao Resgatar Compras
				if(GameInfo.GetTipoAndroid() != TipoAndroid.GOOGLE_PLAY)
				{
					// The restore-purchases button is drawn on every Android store except Google
					// Play. It is not named for the gamepad.
					if(GUI.Button(new Rect(750, 620, 350, 78), textos.GetTexto(TextosEnum.RESGATAR_COMPRAS), "botao"))
						ResgatarCompras();
				}
			}
			else if(tipoLoja == 2)
			{ 	// Botao Desbloquear Visual;
				// Shop type 2 also reads product 8. Here it shows the price and, inside the third
				// line of text, its quantity, and the button calls DesbloquearVisual.
				GUI.BeginGroup(new Rect(270, 260, 740, 350));
				{
					// Botao Comprar.
					if(produtos[8].preco != string.Empty)
					{
						arrayBotoes.Push("btDesbloquearVisual");
						GUI.SetNextControlName("btDesbloquearVisual"); // BT
						if(GUI.Button(new Rect(28, 224, 180, 78), produtos[8].preco, "botao"))
							DesbloquearVisual();
					}
					else
						GUI.Label(new Rect(0, 224, 238, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 10, 740, 60), textos.GetTexto(TextosEnum.FR027), "textoMedioEsquerda");
					GUI.Label(new Rect(0, 80, 740, 68), textos.GetTexto(TextosEnum.FR028), "textoMedioEsquerda");
					// The "0,0" format puts in group separators and pads to at least two digits.
					// For example, 1500 becomes "1,500" with an invariant-style culture, and 5
					// becomes "05". The result is substituted into the FR026 text.
					GUI.Label(new Rect(0, 148, 740, 68), textos.GetTextoReplace(TextosEnum.FR026, produtos[8].quantidade.ToString("0,0")),  "textoMedioEsquerda");
				}
				GUI.EndGroup();
				
				// On OUYA this screen gets a named restore-purchases button so it can be reached
				// with the controller. Shop type 1 draws its own version instead, on stores other
				// than Google Play.
				if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
				{
					// Botao Resgatar Compras
					arrayBotoes.Push("btResgatarCompras");
					GUI.SetNextControlName("btResgatarCompras"); // BT
					if(GUI.Button(new Rect(750, 620, 350, 78), textos.GetTexto(TextosEnum.RESGATAR_COMPRAS), "botao"))
							ResgatarCompras();
				}
			}
			else if(tipoLoja == 3)
			{ 	// Grupo para vizualizar os itens e pegar gratis na oferta da campanha O2O;
				// Shop type 3 shows a free gift whose currency and amount come from
				// PushNotificationsHelper. The background and icon match the emerald or coin
				// packs.
				GUI.BeginGroup(new Rect(505, 280, 270, 350));
				{
					if(PushNotificationsHelper.GetTipoDeBrinde() == TipoDeBrinde.ESMERALDA)
					{
						GUI.Label(new Rect(0, 0, 270, 308), string.Empty, "bgBoxEsmeraldas");
						GUI.Label(new Rect(80, 130, 120, 90), string.Empty, "esmeraldas00");
					}
					else
					if(PushNotificationsHelper.GetTipoDeBrinde() == TipoDeBrinde.MOEDA)
					{
						GUI.Label(new Rect(0, 0, 270, 308), string.Empty, "bgBoxMoedas");
						GUI.Label(new Rect(80, 130, 120, 90), string.Empty, "moedas00");
					}
					
					// The free button is drawn no matter which gift type is set. It passes the
					// current type and amount straight to EntregarBrinde. If the type is neither
					// emerald nor coin, no background, icon or caption is drawn.
					if(GUI.Button(new Rect(22, 271, 235, 78), textos.GetTexto(TextosEnum.GRATIS), "botao"))
						EntregarBrinde(PushNotificationsHelper.GetTipoDeBrinde(), PushNotificationsHelper.GetQuantidade());
				
					if(PushNotificationsHelper.GetTipoDeBrinde() == TipoDeBrinde.ESMERALDA)
						GUI.Label(new Rect(0, 25, 270, 30), PushNotificationsHelper.GetQuantidade() + " " + textos.GetTexto(TextosEnum.ESMERALDAS), "textoNormalCentro");
					else
					if(PushNotificationsHelper.GetTipoDeBrinde() == TipoDeBrinde.MOEDA)
						GUI.Label(new Rect(0, 25, 270, 30), PushNotificationsHelper.GetQuantidade() + " " + textos.GetTexto(TextosEnum.MOEDAS), "textoNormalCentro");
				}
				GUI.EndGroup();
			}
			else if(tipoLoja == 4)
			{
				// Botao Acesso Premium;
				GUI.BeginGroup(new Rect(270, 260, 740, 350));
				{
					// Botao Comprar.
					if(produtos[11].preco != string.Empty)
					{
						// Shop type 4 reuses product index 11, which the coin grid also shows in
						// its second slot, as the premium-access price. The button calls
						// DesbloquearAcessoPremium.
						arrayBotoes.Push("btAcessoPremium");
						GUI.SetNextControlName("btAcessoPremium"); // BT
						if(GUI.Button(new Rect(28, 224, 180, 78), produtos[11].preco, "botao"))
							DesbloquearAcessoPremium();
					}
					else
						GUI.Label(new Rect(0, 224, 238, 78), textos.GetTexto(TextosEnum.INDISPONIVEL), "botaoInativo");
					
					GUI.Label(new Rect(0, 10, 740, 60), textos.GetTexto(TextosEnum.FR036), "textoGrandeEsquerda");
					GUI.Label(new Rect(0, 72, 740, 68), textos.GetTexto(TextosEnum.FR037), "textoMedioEsquerda");
					GUI.Label(new Rect(0, 148, 740, 68), textos.GetTexto(TextosEnum.FR038), "textoMedioEsquerda");
				}
				GUI.EndGroup();
			}
		}
		
		// Puts the general skin back before the group closes, so the back button below is not
		// drawn with the shop skin.
		if(guiSkin)
			GUI.skin = guiSkin;
		// Closes the grLoja group opened before the branches. Each BeginGroup in this method is
		// matched by exactly one EndGroup on every path.
		GUI.EndGroup();
		// Grupo da Janela da Loja - FINAL
		
		// Fechar janela da loja se ela estiver esperando a interacao do usuario;
		if(GetEstadoLoja() == MenuLoja.EstadoLoja.AGUARDANDO_USUARIO || GetEstadoLoja() == MenuLoja.EstadoLoja.INDISPONIVEL)
		{
			// The on-screen back arrow appears only when the shop is idle or unavailable, never on
			// Windows Phone 8, and never while a gamepad is in use. In those last two cases
			// closing relies on the Back button handled in Update.
			if(Application.platform != RuntimePlatform.WP8Player)
			{
			if(!GameInfo.UtilizandoGamepad())
			{
				GUI.BeginGroup(guiRects.btVoltar);
				{
					if(GUI.Button(new Rect(0, 0, 109, 94), string.Empty, "botao"))
						Fechar();
					
					GUI.Label(new Rect(24, 24, 54, 40), string.Empty, "setaParaEsquerda");
				}
				GUI.EndGroup();
			}
			}	
		}
		// Hands over this pass's list of focusable buttons. GUIGamepad.GetInputs in Update and
		// GetBotaoAtivo in the next OnGUI pass work from the list given here.
		GUIGamepad.SetArrayBotoesDisponiveis(arrayBotoes);
	}
	
	// Comportamento de Objetos e Classes;
	public override void Update()
	{
		// Fechar janela da loja se ela estiver esperando a interacao do usuario;
		if(GetEstadoLoja() == MenuLoja.EstadoLoja.INDISPONIVEL || GetEstadoLoja() == MenuLoja.EstadoLoja.AGUARDANDO_USUARIO)
		{
			// Caso quem ative seja o botao Voltar no Android
			if(Input.GetButtonDown("Back"))
				Fechar();
			
			// GAMEPAD
			if(GameInfo.UtilizandoGamepad())
			{
				// The Jump button activates whichever control GUIGamepad reports as focused. This
				// input is read only in the idle and unavailable states, so it can't start a
				// purchase while one is in progress.
				if(Input.GetButtonDown("Jump"))
					StartCoroutine(AcionarBotao(GUIGamepad.GetBotaoAtivo()));

				// Plays the navigation sound when a direction is first pressed. GetInputs then
				// updates the gamepad's selection.
				if(Input.GetButtonDown("Horizontal") || Input.GetButtonDown("Vertical"))
					Utilidades.SomDeAlternarBotoes();
				
				GUIGamepad.GetInputs();
			}
			// GAMEPAD
		}
	}
	
	//OBS : Caso ocorra algum bug externo que sinalize o programa para ativar o botao comprar em WP8 
	// isso nao acontece no BlackBerry e Android, e também IMPORTANTE só não trava porque o Purchase
	// não suporta mais de uma compra ao mesmo tempo;
	public override IEnumerator AcionarBotao(string botao)
	{
		// Waits one frame, so the action runs in the next frame's coroutine step rather than
		// inside the Update that read the Jump press.
		yield return null;
		// Each case uses a name pushed to arrayBotoes in OnGUI. An unknown or unmatched name,
		// including names of click-only slots, does nothing.
		switch(botao)
		{
			case "btComprarProduto0":
				ComprarProduto(produtos[0]);
			break;
			
			case "btComprarProduto1":
				ComprarProduto(produtos[1]);
			break;
			
			case "btComprarProduto2":
				ComprarProduto(produtos[2]);
			break;
			
			case "btComprarProduto3":
				ComprarProduto(produtos[3]);
			break;
			
			case "btComprarProduto4":
				ComprarProduto(produtos[4]);
			break;
			
			case "btComprarProduto5":
				ComprarProduto(produtos[5]);
			break;
			
			case "btComprarProduto6":
				ComprarProduto(produtos[6]);
			break;
			
			case "btComprarProduto7":
				ComprarProduto(produtos[7]);
			break;
			
			// Matches the coin slot that shows product 9. Case "btComprarProduto10" below likewise
			// belongs to an emerald slot.
			case "btComprarProduto9":
				ComprarProduto(produtos[9]);
			break;
			
			case "btComprarProduto10":
				ComprarProduto(produtos[10]);
			break;
			
			case "btDesbloquearVisual":
				DesbloquearVisual();
			break;
			
			case "btAcessoPremium":
				DesbloquearAcessoPremium();
			break;
			
			case "btResgatarCompras":
				ResgatarCompras();
			break;
		}
	}
	
	/// <summary>
	/// Draws the OUYA controller hints at the layout's legend position. It shows select plus cancel
	/// when the shop is idle, cancel only when it is unavailable, and nothing in any other state.
	/// </summary>
	public override void OuyaGUI(){
		// Sets the skin without a null check. OnGUI right after the call sets guiSkin again when
		// it is loaded, so this skin affects only the hints drawn here.
		GUI.skin = ouyaSkin;
		
		if(GetEstadoLoja() == MenuLoja.EstadoLoja.AGUARDANDO_USUARIO)
			GUIOuya.GetBotoes(guiRects.xLegendaGamepad, guiRects.yLegendaGamepad, BotoesOUYA.O, textos.GetTexto(TextosEnum.SELECIONAR), BotoesOUYA.A, textos.GetTexto(TextosEnum.CANCELAR));
		else
		if(GetEstadoLoja() == MenuLoja.EstadoLoja.INDISPONIVEL)
			GUIOuya.GetBotoes(guiRects.xLegendaGamepad, guiRects.yLegendaGamepad, BotoesOUYA.A, textos.GetTexto(TextosEnum.CANCELAR));
	}
	
}

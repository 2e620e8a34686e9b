/*
 * Sets up the GUI layout for a wide 16:10 screen. A scaling matrix maps a fixed 1280x800 design
 * space onto the largest 16:10 area that fits the screen height, centred horizontally. Every
 * button, box and label rect is then given in those design coordinates. A stored screen
 * adjustment, when present, is applied to the matrix after it is built.
 */
using UnityEngine;

[System.Serializable]
public class GUIRectsWide : GUIRects
{
	public GUIRectsWide()
	{		
		widthFixo = 1280;
		heightFixo = 800;		
		
		// The drawing width is 1.6 times the screen height. For a 1920x1080 screen, w becomes 1728
		// and h 1080, giving offset.x 96 and a uniform scale of 1.35.
		w = Screen.height * 1.6f;
		// On a narrower screen such as 1024x768, w is clamped to 1024. The scale then becomes 0.8
		// horizontally and 0.96 vertically, so the layout is stretched rather than letterboxed.
		if(w > Screen.width) w = Screen.width;
		h = Screen.height;
		
		offset = Vector3.zero;
		offset.x = (Screen.width - w) / 2;
		// h always equals the screen height, so this vertical offset is always zero.
		offset.y = (Screen.height - h) / 2;
	
		matrix = Matrix4x4.TRS (offset, Quaternion.identity, new Vector3 (w / widthFixo, h / heightFixo, 1.0f));
		
		// This runs after the default matrix is built, so a saved adjustment takes precedence over
		// it.
		if(PlayerPrefs.HasKey("ajusteTela"))
			AtualizarMatriz(PlayerPrefs.GetFloat("ajusteTela"));
			
		grBoxDicas = new Rect (158, 92, 962, 620);
		bgBoxMenus = new Rect (158, 92, 962, 634);
		lbTituloMenus = new Rect (0, 114, 1280, 100);
		
		btVoltar = new Rect (1166, 8, 109, 94);
		
		grLoja = new Rect (0, 0, 1280, 800);
		grCreditos = new Rect (0, 0, 1280, 800);
		grStats = new Rect (0, 0, 1280, 800);
		grOpcoes = new Rect (0, 0, 1280, 800);
		grTransportes = new Rect (0, 0, 1280, 800);
		grCustomizarCamelo = new Rect (0, 0, 1280, 800);
		
		grTelaDePontos = new Rect (0, -50, 1280, 800);
		
		btSocial = new Rect(166, 100, 100, 100);

		
		xLegendaGamepad = 1080;
		yLegendaGamepad = 736;
		
		// Backgrounds starting at -110 and 1500 wide reach beyond the 1280x800 design area,
		// covering screen space outside the centred region.
		bgBoxMsgSair = new Rect (-110, -100, 1500, 1000);
		grBoxMsgSair = new Rect (0, 0, 1280, 800);
		
		grMenuPrincipal = new Rect (-110, 630, 1500, 170);
		
		btCreditos = new Rect (114, 76, 109, 94);
		btOpcoes = new Rect (1283, 76, 109, 94);
		btStats = new Rect (214, 76, 275, 94);
		btTransportes = new Rect (749, 76, 275, 94);
		btConquistas = new Rect (1017, 76, 275, 94);
		btMaisJogos = new Rect (1114, 10, 160, 94);		
		lbToqueNoQualario = new Rect (0, 630, 1280, 50);
		
		
		btJogar = new Rect (523, 300, 234, 344);
		grPressioneParaJogar = new Rect (128, 640, 1024, 60);
		lbLogo = new Rect (198, 100, 885, 267);
		lbLogo = new Rect (312, 111, 657, 198);
		
		//position: (114.0, 0.0), width: 200.0, height: 74.0
		btAvaliarJogo = new Rect (114, 0, 200, 74);
		
		//x: 1068.0, y: 0.0, width: 324.0, height: 74.0
		btRemoverAnuncios = new Rect (1068, 0, 324, 74);		
		
		btVisual = new Rect (481, 76, 275, 94);
		btVisualAjusteTela = new Rect (280, 340, 700, 120);
		btVisualTrocarDiaNoite = new Rect (280, 230, 700, 120);		
		opcoesVisuaisX = 280;
		opcoesVisuaisDistancia = 52;
		

		lbCarregandoDados = new Rect (0, 150, 1280, 100);
		
		btPausePlay = new Rect (1166, 8, 109, 94);
				
		grMenuPause = new Rect (0, 0, 1280, 800);
		
		bgMenuPause = new Rect (-110, -100, 1500, 1000);
		grSalvarJogador = new Rect (430, 272, 430, 300);
		telaBranca = new Rect (-110, -116, 1500, 1000);
		grIma = new Rect (670, 12, 280, 80);
		grResistencia = new Rect (12, 720, 500, 80);
		grAtaque = new Rect (282, 720, 500, 80);
		
		grAssistirVideoAd = new Rect (295, 222, 700, 400);
		
		btJogarDeNovo = new Rect (478, 698, 100, 94);
		btVoltarAoMenu = new Rect (592, 698, 100, 94);		
		btTwitter = new Rect (704, 698, 100, 94);
	
		
		// btAvancar shares its rect with btVoltarAoMenu, and btAchievements shares its rect with
		// btTwitter.
		btAvancar = new Rect (592, 698, 100, 94);
		btRanking = new Rect (816, 698, 100, 94);
		btAchievements = new Rect (704, 698, 100, 94);
		bgBoxConquistas = new Rect (158, 92, 932, 634);

	}
}

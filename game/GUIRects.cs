using UnityEngine;

/// <summary>
/// The GUI layout: rects in design units (widthFixo x heightFixo) and the matrix that scales them
/// to the screen. GUIRectsWide fills it for 16:10.
/// </summary>
[System.Serializable]
public class GUIRects
{
	[System.NonSerialized]
	private static GUIRects instance;

	public Matrix4x4 matrix;
	// Design area and the part of the screen it fits into.
	public float widthFixo;
	public float heightFixo;
	public float w;
	public float h;
	public Vector3 offset;

	public Rect grBoxDicas;
	public Rect bgBoxMenus;
	public Rect lbTituloMenus;
	public Rect btVoltar;
	public Rect grLoja;
	public Rect grCreditos;
	public Rect grStats;
	public Rect grOpcoes;
	public Rect grTransportes;
	public Rect grCustomizarCamelo;
	public Rect grTelaDePontos;
	public Rect btSocial;
	public int xLegendaGamepad;
	public int yLegendaGamepad;
	public Rect bgBoxMsgSair;
	public Rect grBoxMsgSair;
	public Rect grMenuPrincipal;
	public Rect btCreditos;
	public Rect btOpcoes;
	public Rect btStats;
	public Rect btTransportes;
	public Rect btConquistas;
	public Rect btMaisJogos;
	public Rect lbToqueNoQualario;
	public Rect btJogar;
	public Rect grPressioneParaJogar;
	public Rect lbLogo;
	public Rect btAvaliarJogo;
	public Rect btRemoverAnuncios;
	public Rect btVisual;
	public Rect btVisualAjusteTela;
	public Rect btVisualTrocarDiaNoite;
	public float opcoesVisuaisX;
	public float opcoesVisuaisDistancia;
	public Rect lbCarregandoDados;
	public Rect btPausePlay;
	public Rect grMenuPause;
	public Rect bgMenuPause;
	public Rect grSalvarJogador;
	public Rect telaBranca;
	public Rect grIma;
	public Rect grResistencia;
	public Rect grAtaque;
	public Rect grAssistirVideoAd;
	public Rect btJogarDeNovo;
	public Rect btVoltarAoMenu;
	public Rect btTwitter;
	public Rect btAvancar;
	public Rect btRanking;
	public Rect btAchievements;
	public Rect bgBoxConquistas;

	/// <summary>
	/// The one layout everybody draws with, made on first call.
	/// </summary>
	public static GUIRects GetInstance()
	{
		if (instance == null) instance = new GUIRectsWide();
		return instance;
	}

	/// <summary>
	/// Makes the layout again, for a screen whose size has changed.
	/// </summary>
	public static void NewInstance()
	{
		instance = new GUIRectsWide();
	}

	/// <summary>
	/// Scales the fitted area (w x h) by ajuste about the screen centre, as the screen adjustment of
	/// SplashScreen shows it: ajuste 1 is the fitted area itself, 0.9 a tenth smaller, still centred.
	/// </summary>
	public virtual void AtualizarMatriz(float ajuste)
	{
		float width = w * ajuste;
		float height = h * ajuste;
		Vector3 translate = Vector3.zero;
		translate.x = (Screen.width - width) / 2;
		translate.y = (Screen.height - height) / 2;
		matrix = Matrix4x4.TRS(translate, Quaternion.identity, new Vector3(width / widthFixo, height / heightFixo, 1.0f));
	}
}

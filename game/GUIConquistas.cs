/*
 * Draws the achievements list from the inherited conquistas array, five rows per page. The player
 * turns pages with the arrow buttons or horizontal input, and closes the screen with the back
 * button or the back key. OnEnable goes back to the first page and reports the screen view. Update
 * and the on-screen arrows both change page through MudarPagina, which guards the range. Each
 * frame OnGUI applies the shared layout matrix and skin first, so every fixed rect below is in the
 * same reference layout, then draws the current page's rows through LinhaConquista.
 */
using UnityEngine;

/// <summary>
/// The view of the achievements screen, a submenu of the main menu: every achievement with its name,
/// description and reward, done or not, a page at a time.
/// </summary>
[System.Serializable]
public class GUIConquistas : MenuConquistas
{
	/// <summary>
	/// Rows per page. Paginas, the loop in OnGUI and the row slot passed to LinhaConquista all
	/// depend on it. Five rows of 78 from y 226 end at 612, just above the page buttons at 620.
	/// </summary>
	private const int conquistasPorPagina = 5;

	private GUIRects guiRects;
	private GUISkin guiSkin;
	private Textos textos;

	/// <summary>
	/// Zero-based page on show. OnEnable resets it, and MudarPagina keeps it within 0 to Paginas()
	/// - 1.
	/// </summary>
	private int pagina;

	private string tagAnalytics = "Menu Conquistas";

	public override void Awake()
	{
		base.Awake();

		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		guiRects = GUIRects.GetInstance();
		textos = Textos.GetInstance();
	}

	public override void OnEnable()
	{
		base.OnEnable();

		pagina = 0;
		AnalyticsHelper.SendScreenView(tagAnalytics);
	}

	private int Paginas()
	{
		// Ceiling division: 12 achievements give (12 + 4) / 5 = 3 pages, 10 give 14 / 5 = 2, and
		// none give 0.
		return (conquistas.Length + conquistasPorPagina - 1) / conquistasPorPagina;
	}

	private void MudarPagina(int sentido)
	{
		int nova = pagina + sentido;
		// A move past either end is dropped with no click sound. With no achievements there are
		// zero pages, so every move is dropped.
		if(nova < 0 || nova >= Paginas())
			return;
		pagina = nova;
		Utilidades.SomDeAlternarBotoes();
	}

	public virtual void Update()
	{
		if(Input.GetButtonDown("Back") || Input.GetKeyDown(KeyCode.Escape))
		{
			Utilidades.SomDeClique();
			Fechar();
			// Returning here skips the page check on the frame the menu closes.
			return;
		}

		if(Input.GetButtonDown("Horizontal"))
			MudarPagina(Input.GetAxis("Horizontal") < 0 ? -1 : 1);
	}

	public virtual void OnGUI()
	{
		GUI.matrix = guiRects.matrix;

		if(guiSkin)
			GUI.skin = guiSkin;

		GUI.Label(guiRects.bgBoxConquistas, string.Empty, "boxBgTransparente");
		GUI.Label(guiRects.lbTituloMenus, textos.GetTexto(TextosEnum.CONQUISTAS), "textoGrandeCentro");
		GUI.Label(new Rect(271, 206, 738, 4), string.Empty, "4x4branco");

		// Example: on page 2 with 12 achievements, i runs from 10 to 11, and those rows are drawn
		// in slots 0 and 1.
		for(int i = pagina * conquistasPorPagina, l = System.Math.Min(conquistas.Length, (pagina + 1) * conquistasPorPagina); i < l; i++)
			LinhaConquista(conquistas[i], i % conquistasPorPagina);

		// Pages
		if(pagina > 0)
		{
			if(GUI.Button(new Rect(180, 620, 109, 94), string.Empty, "botao"))
				MudarPagina(-1);
			GUI.Label(new Rect(204, 647, 54, 40), string.Empty, "setaParaEsquerda");
		}
		GUI.Label(new Rect(540, 640, 200, 50), (pagina + 1) + " / " + Paginas(), "textoNormalCentro");
		if(pagina < Paginas() - 1)
		{
			if(GUI.Button(new Rect(960, 620, 109, 94), string.Empty, "botao"))
				MudarPagina(1);
			GUI.Label(new Rect(984, 647, 54, 40), string.Empty, "setaParaDireita");
		}

		// The same achievements on the social platform, once signed in.
		if(GoogleGames.Logado())
		{
			if(GUI.Button(new Rect(1166, 108, 109, 94), string.Empty, "botaoConquistasSociais"))
			{
				Utilidades.SomDeClique();
				AbrirSocial();
			}
		}

		GUI.BeginGroup(guiRects.btVoltar);
		{
			bool voltar = GUI.Button(new Rect(0, 0, 109, 94), string.Empty, "botao");
			GUI.Label(new Rect(24, 24, 54, 40), string.Empty, "setaParaEsquerda");
			// The group is closed before the click is handled, so Fechar runs with the group stack
			// already balanced.
			GUI.EndGroup();

			if(voltar)
			{
				Utilidades.SomDeClique();
				Fechar();
			}
		}
	}

	/// <summary>
	/// A hidden achievement not yet done shows neither its name nor what it asks.
	/// </summary>
	private void LinhaConquista(Conquista c, int linha)
	{
		// Once done, a hidden achievement shows its name and description like any other.
		bool oculta = c.escondida && !c.conquistada;

		// Rows are 74 high on a 78 step, which leaves 4 units between them.
		GUI.BeginGroup(new Rect(200, 226 + linha * 78, 860, 74));
		{
			GUI.Label(new Rect(0, 7, 60, 60), string.Empty, c.conquistada ? "conquistaConcluida" : "conquistaBloqueada");

			GUI.Label(new Rect(80, 0, 600, 36), oculta ? textos.GetTexto(TextosEnum.DESCONHECIDO) : textosConquistas.GetNome(c.codigo), "textoMedioEsquerda");
			GUI.Label(new Rect(80, 36, 600, 36), oculta ? textos.GetTexto(TextosEnum.FR003) : textosConquistas.GetDescricaoReplace(c.codigo, c.valor), "textoNormalEsquerda");

			GUI.Label(new Rect(700, 17, 100, 40), c.premio.ToString(), "textoNormalDireita");
			GUI.Label(new Rect(810, 17, 40, 40), string.Empty, "moeda");
		}
		GUI.EndGroup();
	}
}

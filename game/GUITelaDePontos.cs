/*
 * Draws the end-of-run pages from state kept by TelaDePontos. telaAtiva picks the page, and
 * telasRestantes chooses between the forward button and the retry and menu pair. placar,
 * conquistas, recompensa, nvCamelo and experienciaCamelo supply the values shown. The buttons are
 * drawn after the page group and only once the camel animation is over, so during it the player
 * can only watch. Each button that leaves the screen also ends the frame's drawing.
 */
using UnityEngine;

/// <summary>
/// The view of the end-of-run screen; TelaDePontos holds its pages and their logic. Nothing is drawn
/// until Start has given the rewards and set mostrarInterface.
/// </summary>
[System.Serializable]
public class GUITelaDePontos : TelaDePontos
{
	private GUIRects guiRects;
	private GUISkin guiSkin;
	private Textos textos;

	public override void Awake()
	{
		base.Awake();

		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		guiRects = GUIRects.GetInstance();
		textos = Textos.GetInstance();

		// Reported once per instance, as Awake runs a single time.
		AnalyticsHelper.SendScreenView(analyticsTag);
	}

	public virtual void OnGUI()
	{
		GUI.matrix = guiRects.matrix;

		if(guiSkin)
			GUI.skin = guiSkin;

		// The skin and matrix are applied before this check, so they are in place on every frame,
		// including those that draw nothing.
		if(!mostrarInterface)
			return;

		GUI.BeginGroup(guiRects.grTelaDePontos);
		{
			GUI.Label(guiRects.bgBoxMenus, string.Empty, "boxBgTransparente");

			// Only one page is drawn per frame. A telaAtiva outside these three leaves only the
			// background box inside the group.
			if(telaAtiva == TelasFimDeJogo.PLACARES)
				TelaPlacares();
			else if(telaAtiva == TelasFimDeJogo.CONQUISTAS)
				TelaConquistas();
			else if(telaAtiva == TelasFimDeJogo.CAMELO_BLINDADO)
				TelaCameloBlindado();
		}
		GUI.EndGroup();

		// While the camel's experience rises the screen waits for it.
		if(AnimandoProgressoDoCamelo())
			return;

		// Pages left: only go forward; on the last page, retry or back to the menu.
		if(telasRestantes > 0)
		{
			if(GUI.Button(guiRects.btAvancar, textos.GetTexto(TextosEnum.AVANCAR), "botao"))
				ProximaTela();
		}
		else
		{
			if(GUI.Button(guiRects.btJogarDeNovo, textos.GetTexto(TextosEnum.JOGAR_DE_NOVO), "botao"))
			{
				TentarDeNovo();
				// Returning stops the rest of this frame's buttons from being drawn or acted on
				// after the run is restarted.
				return;
			}
			if(GUI.Button(guiRects.btVoltarAoMenu, textos.GetTexto(TextosEnum.IR_AO_MENU), "botao"))
			{
				VoltarAoMenu();
				return;
			}
		}

		if(telaAtiva == TelasFimDeJogo.PLACARES)
		{
			if(GUI.Button(guiRects.btTwitter, textos.GetTexto(TextosEnum.TWEETAR), "botao"))
			{
				Utilidades.SomDeClique();
				// Builds the share link from distance, latifas and points, slots 1, 4 and 0.
				// EscapeURL encodes the text so it is a single query value.
				Application.OpenURL("http://twitter.com/intent/tweet?text="
					+ WWW.EscapeURL(textos.GetTextoTwitter(placar[1].GetValor(), placar[4].GetValor(), placar[0].GetValor()))
					+ "&hashtags=QualarioGame");
			}

			// The ranking button appears only on the scores page, and only while GoogleGames
			// reports a signed-in player.
			if(GoogleGames.Logado())
			{
				if(GUI.Button(guiRects.btRanking, textos.GetTexto(TextosEnum.RECORDES), "botao"))
				{
					Utilidades.SomDeClique();
					GoogleGames.MostrarLeaderboards();
				}
			}
		}
		else if(telaAtiva == TelasFimDeJogo.CONQUISTAS && GoogleGames.Logado())
		{
			// On the achievements page the social list is offered only to a signed-in player.
			if(GUI.Button(guiRects.btAchievements, textos.GetTexto(TextosEnum.CONQUISTAS), "botao"))
			{
				Utilidades.SomDeClique();
				GoogleGames.MostrarAchievements();
			}
		}
	}

	/// <summary>
	/// Slots of Placar.GetPlacarFinal: 0 points, 1 distance, 2 coins, 3 emeralds, 4 latifas.
	/// </summary>
	private void TelaPlacares()
	{
		GUI.Label(guiRects.lbTituloMenus, textos.GetTexto(TextosEnum.FIM_DE_JOGO), "textoGrandeCentro");
		GUI.Label(new Rect(271, 206, 738, 4), string.Empty, "4x4branco");

		// Each row shows a value and whether that slot set a new record. Distance alone gets a
		// metre suffix.
		LinhaPlacar(0, textos.GetTexto(TextosEnum.PONTUACAO), placar[0].GetValor().ToString(), placar[0].Highscore());
		LinhaPlacar(1, textos.GetTexto(TextosEnum.DISTANCIA), placar[1].GetValor() + " m", placar[1].Highscore());
		LinhaPlacar(2, textos.GetTexto(TextosEnum.MOEDAS), placar[2].GetValor().ToString(), placar[2].Highscore());
		LinhaPlacar(3, textos.GetTexto(TextosEnum.ESMERALDAS), placar[3].GetValor().ToString(), placar[3].Highscore());
		// There is no text for latifas: their icon names the line.
		LinhaPlacar(4, string.Empty, placar[4].GetValor().ToString(), placar[4].Highscore());
	}

	private void LinhaPlacar(int linha, string nome, string valor, bool recorde)
	{
		// Rows step 80 from y 230, so row 4 starts at 550.
		GUI.BeginGroup(new Rect(271, 230 + linha * 80, 800, 70));
		{
			// An empty name is the signal for the latifa icon. Any row given an empty name shows
			// that icon in place of text.
			if(nome == string.Empty)
				GUI.Label(new Rect(0, 10, 50, 50), string.Empty, "latifa");
			else
				GUI.Label(new Rect(0, 10, 330, 50), nome, "textoMedioGrandeEsquerda");

			GUI.Label(new Rect(330, 10, 220, 50), valor, "textoMedioGrandeDireita");

			// The new-record note sits right of the value, at x 570.
			if(recorde)
				GUI.Label(new Rect(570, 15, 230, 40), textos.GetTexto(TextosEnum.NOVO_RECORDE), "textoNormalEsquerda");
		}
		GUI.EndGroup();
	}

	private void TelaConquistas()
	{
		GUI.Label(guiRects.lbTituloMenus, textos.GetTexto(TextosEnum.CONQUISTAS_ALCANCADAS), "textoGrandeCentro");
		GUI.Label(new Rect(271, 206, 738, 4), string.Empty, "4x4branco");

		// The earned achievements share the lines above the reward.
		int altura = System.Math.Min(90, 360 / System.Math.Max(1, conquistas.Length));
		for(int i = 0; i < conquistas.Length; i++)
		{
			GUI.BeginGroup(new Rect(271, 230 + i * altura, 738, altura));
			{
				// Name and description each take half the row. With 45-unit rows that is 22 units
				// each.
				GUI.Label(new Rect(0, 0, 738, altura / 2), textosConquistas.GetNome(conquistas[i].codigo), "textoMedioEsquerda");
				GUI.Label(new Rect(0, altura / 2, 738, altura / 2), textosConquistas.GetDescricaoReplace(conquistas[i].codigo, conquistas[i].valor), "textoNormalEsquerda");
			}
			GUI.EndGroup();
		}

		// Fixed at y 600, below the row area, which ends by y 590 at most.
		GUI.BeginGroup(new Rect(271, 600, 738, 70));
		{
			GUI.Label(new Rect(0, 10, 400, 50), textos.GetTexto(TextosEnum.RECOMPENSA), "textoMedioGrandeEsquerda");
			GUI.Label(new Rect(420, 10, 250, 50), recompensa.ToString(), "textoMedioGrandeDireita");
			GUI.Label(new Rect(680, 10, 50, 50), string.Empty, "moeda");
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Level and experience as AnimarProgressoDoCamelo raises them.
	/// </summary>
	private void TelaCameloBlindado()
	{
		GUI.Label(guiRects.lbTituloMenus, textos.GetTexto(TextosEnum.CAMELO_BLINDADO), "textoGrandeCentro");
		GUI.Label(new Rect(271, 206, 738, 4), string.Empty, "4x4branco");

		GUI.BeginGroup(new Rect(271, 260, 738, 300));
		{
			GUI.Label(new Rect(0, 0, 738, 60), textos.GetTexto(TextosEnum.NIVEL) + " " + nvCamelo, "textoGrandeCentro");

			// At the top level neither the next-level requirement nor the bar is drawn, only the
			// max-level text.
			if(nvCamelo >= ExperienciaCamelo.NivelMaximo())
				GUI.Label(new Rect(0, 100, 738, 60), textos.GetTexto(TextosEnum.FR007), "textoMedioCentro");
			else
			{
				int inicio = ExperienciaCamelo.GetExperienciaNecessaria(nvCamelo);
				// The bar measures progress between the experience needed for the current level
				// and for the next one.
				int fim = ExperienciaCamelo.GetExperienciaNecessaria(nvCamelo + 1);

				GUI.Label(new Rect(0, 80, 738, 40), textos.GetTexto(TextosEnum.EXPERIENCIA) + ": " + (int)experienciaCamelo + " / " + fim, "textoNormalCentro");

				// Share of the way from this level to the next.
				float parte = (experienciaCamelo - inicio) / (fim - inicio);
				// Capped so the filled part never runs past its 570-unit track.
				if(parte > 1) parte = 1;

				GUI.Label(new Rect(80, 140, 578, 48), string.Empty, "boxBgTransparente");
				// The group's width is the filled share. The bar label keeps its full 570 width
				// and is cut by the group rather than squeezed.
				GUI.BeginGroup(new Rect(84, 144, 570 * parte, 40));
					GUI.Label(new Rect(0, 0, 570, 40), string.Empty, "barra");
				GUI.EndGroup();
			}
		}
		GUI.EndGroup();
	}
}

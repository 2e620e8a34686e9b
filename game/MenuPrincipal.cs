using UnityEngine;

/// <summary>
/// The main menu of scene "Jogo". Its submenus (GUILoja, GUIConquistas) are SubMenuPrincipal
/// components on the same object, disabled until opened; while one is open the menu draws nothing
/// of its own. It also takes the answers of the social sync.
/// </summary>
[System.Serializable]
public class MenuPrincipal : MonoBehaviour
{
	/// <summary>
	/// Written in the save as "v" and "nv". PlayerInfo.Carregar reads the glasses only from nv 43,
	/// the newest field of the save format.
	/// </summary>
	private const string versaoDoJogo = "1.4.3";
	private const int numeroVersao = 43;

	[System.NonSerialized]
	private static MenuPrincipal menuPrincipal;

	private GUIRects guiRects;
	private GUISkin guiSkin;
	private Textos textos;

	private GUILoja guiLoja;
	private GUIConquistas guiConquistas;

	private bool perguntandoSair;
	private bool saindo;
	// Set when a submenu closes, so the Back press that closed it does not also open the quit question.
	private bool fechouSubMenu;

	private string tagAnalytics = "Menu Principal";

	public static MenuPrincipal GetInstance()
	{
		return menuPrincipal;
	}

	public static string GetVersaoDoJogo()
	{
		return versaoDoJogo;
	}

	public static int GetNumeroVersao()
	{
		return numeroVersao;
	}

	public virtual void Awake()
	{
		menuPrincipal = this;
		guiLoja = GetComponent(typeof(GUILoja)) as GUILoja;
		guiConquistas = GetComponent(typeof(GUIConquistas)) as GUIConquistas;
	}

	public virtual void Start()
	{
		guiSkin = Resources.Load("Skins/Interface") as GUISkin;
		guiRects = GUIRects.GetInstance();
		textos = Textos.GetInstance();
		AnalyticsHelper.SendScreenView(tagAnalytics);
		// A player who signed in before connects at launch, once the scene (and PlayerStatus) is up.
		if(!GoogleGames.Logado())
			GoogleGames.Conectar();
	}

	/// <summary>
	/// A submenu other than the shop is open. The shop opens over the others, and MenuLoja.Fechar
	/// asks this to know whether it closes back into one of them or into the main menu.
	/// </summary>
	public virtual bool TemSubMenuAberto()
	{
		return guiConquistas && guiConquistas.enabled;
	}

	private bool SubMenuAberto()
	{
		return TemSubMenuAberto() || (guiLoja && guiLoja.enabled);
	}

	/// <summary>
	/// Called by SubMenuPrincipal.Fechar once the submenu is disabled.
	/// </summary>
	public virtual void FecharSubMenu()
	{
		fechouSubMenu = true;
		perguntandoSair = false;
		AnalyticsHelper.SendScreenView(tagAnalytics);
	}

	public virtual void Update()
	{
		if(SubMenuAberto() || fechouSubMenu || saindo)
			return;

		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Back"))
		{
			perguntandoSair = !perguntandoSair;
			Utilidades.SomDeClique();
		}
		else if(!perguntandoSair && GameInfo.UtilizandoGamepad() && Input.GetButtonDown("Jump"))
			Jogar();
	}

	public virtual void LateUpdate()
	{
		fechouSubMenu = false;
	}

	public virtual void OnGUI()
	{
		GUI.matrix = guiRects.matrix;

		if(guiSkin)
			GUI.skin = guiSkin;

		// Each open submenu draws itself.
		if(SubMenuAberto())
			return;

		if(perguntandoSair || saindo)
		{
			MensagemSair();
			return;
		}

		GUI.Label(guiRects.lbLogo, string.Empty, "logo");

		// The play button is Qualario himself, standing in the middle of the screen.
		if(GUI.Button(guiRects.btJogar, string.Empty, GUIStyle.none))
		{
			Jogar();
			return;
		}

		if(GameInfo.UtilizandoGamepad())
		{
			GUI.BeginGroup(guiRects.grPressioneParaJogar);
				GUI.Label(new Rect(0, 0, 472, 60), textos.GetTexto(TextosEnum.PRESSIONE), "textoNormalDireita");
				GUI.Label(new Rect(492, 10, 40, 40), string.Empty, "btO");
				GUI.Label(new Rect(552, 0, 472, 60), textos.GetTexto(TextosEnum.PARA_JOGAR), "textoNormalEsquerda");
			GUI.EndGroup();
		}
		else
			GUI.Label(guiRects.lbToqueNoQualario, textos.GetTexto(GameInfo.TemTouchscreen() ? TextosEnum.FR002 : TextosEnum.FR030), "textoNormalCentro");

		// Sign-in and out of the social platform; while it connects or syncs only the state shows.
		if(GoogleGames.Trabalhando())
			GUI.Label(guiRects.btSocial, textos.GetTexto(TextosEnum.CONECTANDO) + "...", "textoNormalEsquerda");
		else if(GoogleGames.Logado())
		{
			if(GUI.Button(guiRects.btSocial, textos.GetTexto(TextosEnum.SAIR_GOOGLE), "botao"))
			{
				Utilidades.SomDeClique();
				GoogleGames.SignOut();
				// The next start does not connect by itself.
				Opcoes.GetOpcoes().SetSocial(false);
				PlayerInfo.GetPlayerInfo().Salvar(true, false);
			}
		}
		else if(GUI.Button(guiRects.btSocial, textos.GetTexto(TextosEnum.ENTRAR_GOOGLE), "botao"))
		{
			Utilidades.SomDeClique();
			GoogleGames.SignIn();
			// The next start connects by itself.
			Opcoes.GetOpcoes().SetSocial(true);
			PlayerInfo.GetPlayerInfo().Salvar(true, false);
		}

		GUI.BeginGroup(guiRects.grMenuPrincipal);
		{
			// The gift of a push notification, on the left of the row where remove ads sits.
			if(PushNotificationsHelper.TemBrinde())
			{
				if(GUI.Button(new Rect(114, 0, 324, 74), textos.GetTexto(TextosEnum.PEGAR_BRINDE), "botao"))
					AbrirLoja(3);
			}

			if(!Anuncios.RemoveuAds())
			{
				if(GUI.Button(guiRects.btRemoverAnuncios, textos.GetTexto(TextosEnum.REMOVER_ADS), "botao"))
					AbrirLoja(1);
			}

			if(GUI.Button(guiRects.btConquistas, textos.GetTexto(TextosEnum.CONQUISTAS), "botao"))
			{
				Utilidades.SomDeClique();
				guiConquistas.enabled = true;
			}
		}
		GUI.EndGroup();
	}

	private void MensagemSair()
	{
		GUI.BeginGroup(guiRects.grBoxMsgSair);
		{
			GUI.Label(guiRects.bgBoxMsgSair, string.Empty, "boxBgTransparente");

			if(saindo)
				GUI.Label(new Rect(0, 300, 1280, 100), textos.GetTexto(TextosEnum.SAINDO) + "...", "textoGrandeCentro");
			else
			{
				GUI.Label(new Rect(0, 250, 1280, 100), textos.GetTexto(TextosEnum.FR001), "textoGrandeCentro");

				if(GUI.Button(new Rect(390, 420, 234, 94), textos.GetTexto(TextosEnum.SIM), "botao"))
				{
					Utilidades.SomDeClique();
					saindo = true;
					Application.Quit();
				}

				if(GUI.Button(new Rect(656, 420, 234, 94), textos.GetTexto(TextosEnum.NAO), "botao"))
				{
					Utilidades.SomDeClique();
					perguntandoSair = false;
				}
			}
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Starts a run; GameManager disables this menu.
	/// </summary>
	public virtual void Jogar()
	{
		Utilidades.SomDeClique();
		GameManager.GetGameManager().Jogar();
	}

	/// <summary>
	/// Opens the shop on one of its layouts (1 remove ads, 3 the gift).
	/// </summary>
	public virtual void AbrirLoja(int tipo)
	{
		Utilidades.SomDeClique();
		guiLoja.SetTipo(tipo);
		guiLoja.enabled = true;
	}

	#region Respostas das plataformas sociais

	/// <summary>
	/// PlataformasSociais: the player's score on a leaderboard. The larger of the remote and local
	/// values wins: a remote value at least as large is kept locally, a smaller one is replaced on the
	/// platform by the local value. Then the next leaderboard is loaded.
	/// </summary>
	public virtual void RecebeuLeaderboard(string id, int valor)
	{
		int local = GuardarMaior(id, valor);
		if(local > valor)
			PlataformasSociais.AtualizarLeaderboard(id, local);
		PlataformasSociais.SincronizarProximoPlacar();
	}

	/// <summary>
	/// GameCenterHelper: the score only, on the leaderboard it has just loaded.
	/// </summary>
	public virtual void RecebeuLeaderboard(string valor)
	{
		string id = GameCenterHelper.GetPlacarId();
		int remoto = AuxiliarC.ConverterLongParaInt(long.Parse(valor));
		int local = GuardarMaior(id, remoto);
		if(local > remoto)
			GameCenterHelper.AtualizarPlacar(id, local);
		GameCenterHelper.SincronizarProximoPlacar();
	}

	/// <summary>
	/// GameCenterHelper: that leaderboard could not be read; the sync goes on with the next one.
	/// </summary>
	public virtual void NaoRecebeuLeaderboard(string msg)
	{
		GameCenterHelper.SincronizarProximoPlacar();
	}

	/// <summary>
	/// The social ids of the achievements done on the platform, joined with no separator.
	/// </summary>
	public virtual void RecebeuAchievements(string ids)
	{
		SistemaConquistas.SincronizarConquistas(ids);
	}

	/// <summary>
	/// GameCenterHelper goes on to the leaderboards by itself; nothing to merge.
	/// </summary>
	public virtual void NaoRecebeuAchievements(string msg)
	{
	}

	/// <summary>
	/// Keeps the larger of the local and remote values of that leaderboard in PlayerInfo and returns
	/// the local value after it.
	/// </summary>
	private int GuardarMaior(string id, int remoto)
	{
		PlayerInfo playerInfo = PlayerInfo.GetPlayerInfo();

		if(id == SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO))
		{
			if(playerInfo.GetMaxPontos() <= remoto)
				playerInfo.SetMaxPontos(remoto);
			return playerInfo.GetMaxPontos();
		}
		if(id == SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_DISTANCIA))
		{
			if(playerInfo.GetMaxDistancia() <= remoto)
				playerInfo.SetMaxDistancia(remoto);
			return playerInfo.GetMaxDistancia();
		}
		if(id == SocialHelper.GetCodigoPlacar(PlacaresSociais.PONTUACAO_TOTAL))
		{
			if(playerInfo.GetPontosTotais() <= remoto)
				playerInfo.SetPontosTotais(remoto);
			return playerInfo.GetPontosTotais();
		}
		if(id == SocialHelper.GetCodigoPlacar(PlacaresSociais.DISTANCIA_TOTAL))
		{
			if(playerInfo.GetDistanciaTotal() <= remoto)
				playerInfo.SetDistanciaTotal(remoto);
			return playerInfo.GetDistanciaTotal();
		}
		return remoto;
	}

	#endregion
}

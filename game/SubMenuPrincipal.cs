using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SubMenuPrincipal : MonoBehaviour
{
	protected MenuPrincipal menuPrincipal;

	protected PlayerInfo playerInfo;

	protected PlayerStatus playerStatus;

	public virtual void Awake()
	{
		// Looks for the MenuPrincipal on this same GameObject first, then falls back to the first
		// one found in the scene; Fechar relies on one having been found.
		this.menuPrincipal = GetComponent(typeof(MenuPrincipal)) as MenuPrincipal;
		// Unity's bool conversion also treats a destroyed component as missing, so a destroyed
		// reference triggers the scene search too.
		if (!this.menuPrincipal)
		{
			this.menuPrincipal = FindObjectOfType(typeof(MenuPrincipal)) as MenuPrincipal;
		}
		this.playerInfo = PlayerInfo.GetPlayerInfo();
		// Must follow the previous line, because the status is read from the PlayerInfo instance.
		this.playerStatus = this.playerInfo.GetPlayerStatus();
	}

	public virtual void OnEnable()
	{
		// Re-fetches only the references that are still null, so the values from Awake are kept;
		// playerInfo is restored first since playerStatus comes from it.
		if (this.playerInfo == null)
		{
			this.playerInfo = PlayerInfo.GetPlayerInfo();
		}
		if (this.playerStatus == null)
		{
			this.playerStatus = this.playerInfo.GetPlayerStatus();
		}
	}

	public virtual void Fechar()
	{
		// Disabling this component first runs its OnDisable before the main menu is told to close
		// the submenu.
		base.enabled = false;
		this.menuPrincipal.FecharSubMenu();
	}

	/// <summary>
	/// Empty default; subclasses may override it.
	/// </summary>
	public virtual void Main()
	{
	}

	// Hooks of the submenus: the shop (MenuLoja) and the achievements (MenuConquistas) override them.
	public virtual void Start() {}
	public virtual void OnDisable() {}
	public virtual void OnDestroy() {}
	protected virtual void AbrirSocial() {}
	public virtual void SetTipo(int tipo) {}
	protected virtual void SetEstadoLoja(MenuLoja.EstadoLoja estado) {}
	/// <summary>
	/// Both state getters default to INDISPONIVEL for submenus that have no shop state.
	/// </summary>
	protected virtual MenuLoja.EstadoLoja GetEstadoLoja() { return MenuLoja.EstadoLoja.INDISPONIVEL; }
	protected virtual MenuLoja.EstadoLoja GetUltimoEstadoDaLoja() { return MenuLoja.EstadoLoja.INDISPONIVEL; }
	/// <summary>
	/// The default coroutines end at once, so starting them on the base class does nothing.
	/// </summary>
	public virtual IEnumerator TimerConexao() { yield break; }
	public virtual void SetupProdutos() {}
	public virtual void ResgatarCompras() {}
	public virtual void RemoverAds() {}
	public virtual void DesbloquearVisual() {}
	public virtual void DesbloquearAcessoPremium() {}
	public virtual void ComprarProduto(Produto produto) {}
	public virtual void EntregarBrinde(TipoDeBrinde tipo, int qtd) {}
	public virtual void EntregarCompra(string codigoProduto) {}
	public virtual void EntregarEsmeraldas(int qtd) {}
	public virtual void EntregarMoedas(int qtd) {}
	public virtual void SucessoNaCompra(string idProduto) {}
	public virtual void FalhouNaCompra(string msg) {}
	public virtual void Consumiu(string msg) {}
	public virtual void NaoConsumiu(string msg) {}
	public virtual void RecebeuDisponiveis(Produto[] prdts) {}
	public virtual void NaoRecebeuDisponiveis(string msg) {}
	public virtual void ConectouAoServico(string msg) {}
	public virtual void NaoConectouAoServico(string msg) {}
	public virtual void ErroNoPlugin(string msg) {}
	public virtual IEnumerator ProdutoJaAdquirido(string msg) { yield break; }
	public virtual void RecebeuComprados(string msg) {}
	public virtual void NaoRecebeuComprados(string msg) {}
	public virtual IEnumerator NenhumProdutoEncontrado() { yield break; }
	public virtual IEnumerator ComprasResgatadas(string msg) { yield break; }
}

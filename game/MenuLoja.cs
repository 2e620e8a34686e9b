/*
 * Runs the in-app shop as a state machine driven by ComprasPlugin callbacks. Awake builds the
 * local catalogue. OnEnable marks the shop open, enters CONECTANDO, starts the plugin with that
 * catalogue and starts a 15-second timer that falls back to INDISPONIVEL. The plugin then answers
 * through the result methods, which move the shop between searching, waiting, buying and
 * delivering. SetEstadoLoja keeps the previous state and the busy flag in step with the current
 * one. A delivery matches the bought code against produtos and credits coins or emeralds or sets
 * PlayerInfo flags. OnDisable shuts the plugin and clears the static flags.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public partial class MenuLoja : SubMenuPrincipal
{
	/// <summary>
	/// AGUARDANDO_USUARIO is the only state in which ocupada is false. Every other state marks the
	/// shop busy.
	/// </summary>
	public enum EstadoLoja { INDISPONIVEL, CONECTANDO, BUSCANDO, AGUARDANDO_USUARIO, COMPRANDO, ENTREGANDO,
		BUSCANDO_COMPRADOS, COMPRAS_NAO_ENCONTRADAS, COMPRAS_RESGATADAS, PRODUTO_JA_ADQUIRIDO }

	/// <summary>
	/// Static, so it is shared by every instance. SetTipoItens writes it and OnDisable resets it to
	/// 0.
	/// </summary>
	public static int tipoItens;
	/// <summary>
	/// True from OnEnable to OnDisable. LojaAberta reads it without needing an instance.
	/// </summary>
	public static bool lojaAberta;
	/// <summary>
	/// EntregarCompra closes the shop after an ads-removal delivery only when this is 1, and after
	/// a premium delivery only when it is 4. OnDisable resets it to 0.
	/// </summary>
	public int tipoLoja;
	/// <summary>
	/// ultimoEstado holds the state just before the latest SetEstadoLoja call, one step back only.
	/// ErroNoPlugin relies on it.
	/// </summary>
	public EstadoLoja estadoDaLoja, ultimoEstado;
	public bool ocupada;
	/// <summary>
	/// Filled by SetupProdutos, then replaced wholesale by RecebeuDisponiveis.
	/// </summary>
	public Produto[] produtos;

	public static void SetTipoItens(int tipo)
	{
		tipoItens = tipo;
	}

	public override void SetTipo(int tipo) { tipoLoja = tipo; }

	protected override void SetEstadoLoja(EstadoLoja estado)
	{
		// The current state must be saved before it is overwritten. Example: going from COMPRANDO
		// to AGUARDANDO_USUARIO leaves ultimoEstado at COMPRANDO.
		ultimoEstado = estadoDaLoja;
		if(estado == EstadoLoja.AGUARDANDO_USUARIO) { ocupada = false; }
		else { ocupada = true; }
		estadoDaLoja = estado;
	}

	protected override EstadoLoja GetEstadoLoja() { return estadoDaLoja; }
	protected override EstadoLoja GetUltimoEstadoDaLoja() { return ultimoEstado; }

	public static bool LojaAberta() { return lojaAberta; }

	// ################################################## Setup

	// Awake is called when the script instance is being loaded
	public override void Awake ()
	{
		base.Awake();
		SetupProdutos();
		// Set after SetupProdutos so that, before any real state change, ErroNoPlugin's fallback
		// reads as unavailable.
		ultimoEstado = EstadoLoja.INDISPONIVEL;
	}

	// This function is called when the object becomes enabled and active.
	public override void OnEnable()
	{
		lojaAberta = true;
		// The state is set before the plugin starts, so a callback arriving during Inicializar is
		// not then overwritten by CONECTANDO.
		SetEstadoLoja(EstadoLoja.CONECTANDO);

		ComprasPlugin.Inicializar(gameObject, produtos);
		StartCoroutine(TimerConexao());
	}

	// Aguardar 15 segundos e marcar loja indisponível se não inicializar
	public override IEnumerator TimerConexao()
	{
		yield return new WaitForSeconds(15);
		// The timer checks only whether the plugin is initialised. If it is not, the
		// failed-connection path marks the shop unavailable. That method never reads its string.
		if(!ComprasPlugin.Inicializado()) { NaoConectouAoServico("ok"); }
	}

	// This function is called when the behaviour becomes disabled ()
	public override void OnDisable()
	{
		// Shuts the plugin and clears the static flags, so the next opening starts with type 0 and
		// the shop marked closed.
		ComprasPlugin.Encerrar();
		tipoLoja = 0;
		tipoItens = 0;
		lojaAberta = false; 
	}

	// Definir configurações de cada produto
	public override void SetupProdutos()
	{
		// Inicializar modelo produto
		Produto newProduto = null;
		// Twenty-one slots, each index 0 to 20 filled exactly once below. EntregarCompra reads
		// codigo from every entry, so none may stay null.
		produtos = new Produto[21];

		// ---------------------------------------- moedas

		newProduto = new Produto();
		newProduto.quantidade = 10000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0001";
		newProduto.codigoGoogleIAB = "moedas_001";
		newProduto.codigoAppStore = "moedas_001";
		newProduto.codigoOuya = "moedas_001";
		newProduto.codigoWindowsStore = "moedas_001";
		// Every coin and emerald pack is consumed at once. The ads removal, last below, is the
		// only entry that is not.
		newProduto.consumoImediato = true;
		produtos[0] = newProduto;

		// COMPRA 6 - Moedas
		newProduto = new Produto();
		newProduto.quantidade = 25000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0014";
		newProduto.codigoGoogleIAB = "moedas_006";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_006";
		newProduto.codigoWindowsStore = "moedas_006";
		newProduto.consumoImediato = true;
		// Slots are written in order of amount, not of index. This 25000 pack goes to slot 11,
		// though it falls between slots 0 and 1 by amount.
		produtos[11] = newProduto;

		newProduto = new Produto();
		newProduto.quantidade = 50000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0002";
		newProduto.codigoGoogleIAB = "moedas_002";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_002";
		newProduto.codigoOuya = "moedas_002";
		newProduto.codigoWindowsStore = "moedas_002";
		newProduto.consumoImediato = true;
		produtos[1] = newProduto;

		// COMPRA 5 - Moedas
		newProduto = new Produto();
		newProduto.quantidade = 130000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0009";
		newProduto.codigoGoogleIAB = "moedas_005";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_005";
		newProduto.codigoOuya = "moedas_005";
		newProduto.codigoWindowsStore = "moedas_005";
		newProduto.consumoImediato = true;
		produtos[2] = newProduto;

		newProduto = new Produto();
		newProduto.quantidade = 300000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0003";
		newProduto.codigoGoogleIAB = "moedas_003";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_003";
		newProduto.codigoOuya = "moedas_003";
		newProduto.codigoWindowsStore = "moedas_003";
		newProduto.consumoImediato = true;
		produtos[3] = newProduto;

		// COMPRA 7 - Moedas
		newProduto = new Produto();
		newProduto.quantidade = 600000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0015";
		newProduto.codigoGoogleIAB = "moedas_007";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_007";
		newProduto.codigoWindowsStore = "moedas_007";
		newProduto.consumoImediato = true;
		produtos[12] = newProduto;

		newProduto = new Produto();
		newProduto.quantidade = 1000000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0004";
		newProduto.codigoGoogleIAB = "moedas_004";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_004";
		newProduto.codigoOuya = "moedas_004";
		newProduto.codigoWindowsStore = "moedas_004";
		newProduto.consumoImediato = true;
		// The 1,000,000 pack sits in slot 9, after the emerald slots 4 to 7.
		produtos[9] = newProduto;

		// COMPRA 8 - Moedas
		newProduto = new Produto();
		newProduto.quantidade = 2000000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0016";
		newProduto.codigoGoogleIAB = "moedas_008";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_008";
		newProduto.codigoWindowsStore = "moedas_008";
		newProduto.consumoImediato = true;
		produtos[13] = newProduto;

		// COMPRA 9 - Moedas
		newProduto = new Produto();
		newProduto.quantidade = 3000000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0017";
		newProduto.codigoGoogleIAB = "moedas_009";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_009";
		newProduto.codigoWindowsStore = "moedas_009";
		newProduto.consumoImediato = true;
		produtos[14] = newProduto;

		// COMPRA 10 - Moedas
		newProduto = new Produto();
		newProduto.quantidade = 5000000;
		newProduto.tipo = TipoProduto.MOEDAS;
		newProduto.codigo = "p0018";
		newProduto.codigoGoogleIAB = "moedas_010";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_010";
		newProduto.codigoWindowsStore = "moedas_010";
		newProduto.consumoImediato = true;
		produtos[15] = newProduto;

		// ---------------------------------------- esmeraldas

		newProduto = new Produto();
		newProduto.quantidade = 30;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0005";
		newProduto.codigoGoogleIAB = "esmeraldas_001";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_001";
		newProduto.codigoOuya = "esmeraldas_001";
		newProduto.codigoWindowsStore = "esmeraldas_001";
		newProduto.consumoImediato = true;
		// Emerald packs begin at slot 4 and continue in slots 5, 6, 7, 10 and 16 to 20.
		produtos[4] = newProduto;

		// COMPRA 11 - Gemas
		newProduto = new Produto();
		newProduto.quantidade = 60;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0019";
		newProduto.codigoGoogleIAB = "esmeraldas_006";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_006";
		newProduto.codigoWindowsStore = "esmeraldas_006";
		newProduto.consumoImediato = true;
		produtos[16] = newProduto;

		newProduto = new Produto();
		newProduto.quantidade = 150;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0006";
		newProduto.codigoGoogleIAB = "esmeraldas_002";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_002";
		newProduto.codigoOuya = "esmeraldas_002";
		newProduto.codigoWindowsStore = "esmeraldas_002";
		newProduto.consumoImediato = true;
		produtos[5] = newProduto;

		// COMPRA 15 - Gemas
		newProduto = new Produto();
		newProduto.quantidade = 390;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0010";
		newProduto.codigoGoogleIAB = "esmeraldas_005";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_005";
		newProduto.codigoOuya = "esmeraldas_005";
		newProduto.codigoWindowsStore = "esmeraldas_005";
		newProduto.consumoImediato = true;
		produtos[6] = newProduto;

		newProduto = new Produto();
		newProduto.quantidade = 900;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0007";
		newProduto.codigoGoogleIAB = "esmeraldas_003";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_003";
		newProduto.codigoOuya = "esmeraldas_003";
		newProduto.codigoWindowsStore = "esmeraldas_003";
		newProduto.consumoImediato = true;
		produtos[7] = newProduto;

		// COMPRA 16 - Gemas
		newProduto = new Produto();
		newProduto.quantidade = 1800;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0020";
		newProduto.codigoGoogleIAB = "esmeraldas_007";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_007";
		newProduto.codigoWindowsStore = "esmeraldas_007";
		newProduto.consumoImediato = true;
		produtos[17] = newProduto;

		newProduto = new Produto();
		newProduto.quantidade = 3000;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0008";
		newProduto.codigoGoogleIAB = "esmeraldas_004";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_004";
		newProduto.codigoOuya = "esmeraldas_004";
		newProduto.codigoWindowsStore = "esmeraldas_004";
		newProduto.consumoImediato = true;
		produtos[10] = newProduto;

		// COMPRA 17 - Gemas
		newProduto = new Produto();
		newProduto.quantidade = 4500;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0021";
		newProduto.codigoGoogleIAB = "esmeraldas_008";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_008";
		newProduto.codigoWindowsStore = "esmeraldas_008";
		newProduto.consumoImediato = true;
		produtos[18] = newProduto;

		// COMPRA 18 - Gemas
		newProduto = new Produto();
		newProduto.quantidade = 7000;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0022";
		newProduto.codigoGoogleIAB = "esmeraldas_009";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_009";
		newProduto.codigoWindowsStore = "esmeraldas_009";
		newProduto.consumoImediato = true;
		produtos[19] = newProduto;

		// COMPRA 19 - Gemas
		newProduto = new Produto();
		newProduto.quantidade = 10000;
		newProduto.tipo = TipoProduto.ESMERALDAS;
		newProduto.codigo = "p0023";
		newProduto.codigoGoogleIAB = "esmeraldas_010";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_010";
		newProduto.codigoWindowsStore = "esmeraldas_010";
		newProduto.consumoImediato = true;
		produtos[20] = newProduto;

		// ---------------------------------------- lojinha

		newProduto = new Produto();
		// No quantidade is set, as the ADS branch of EntregarCompra never reads it.
		newProduto.tipo = TipoProduto.ADS;
		newProduto.codigo = "p0011";
		newProduto.codigoGoogleIAB = "remover_anuncios";
		newProduto.codigoAppStore = "com.SolsaRex.QualarioGame.remover_anuncios";
		newProduto.codigoOuya = "";
		newProduto.codigoWindowsStore = "remover_anuncios";
		newProduto.consumoImediato = false;
		// Slot 8 is the index RemoverAds buys, so this entry must stay at 8.
		produtos[8] = newProduto;
	}

	// ################################################## Funções do Menu

	public override void ResgatarCompras()
	{
		// The busy state is set before the plugin is asked. Its answer comes back through
		// NaoRecebeuComprados or the other result methods.
		SetEstadoLoja(EstadoLoja.BUSCANDO_COMPRADOS);
		ComprasPlugin.GetProdutosComprados();
	}
		
	// Comprar remover ads
	public override void RemoverAds()
	{		
		// Buys whatever slot 8 holds. After RecebeuDisponiveis that is entry 8 of the plugin's
		// array, not of SetupProdutos.
		ComprarProduto(produtos[8]);
	}

	// Comprar desbloquear visual
	public override void DesbloquearVisual()
	{		
		ComprarProduto(produtos[8]);
	}

	// Comprar desbloquear acesso premium
	public override void DesbloquearAcessoPremium()
	{		
		ComprarProduto(produtos[21]);
	}
		

	// ################################################## Comunicação com o Jogo

	// Start is called just before any of the Update methods is called the first time
	public override void Start ()
	{
		// Fetched only when not already assigned, using Unity's object-to-bool check.
		if(!playerStatus) { playerStatus = playerInfo.GetPlayerStatus(); }
	}

	// Realizar compra
	public override void ComprarProduto(Produto produto)
	{
		// COMPRANDO marks the shop busy until SucessoNaCompra, FalhouNaCompra or another result
		// moves it on.
		SetEstadoLoja(EstadoLoja.COMPRANDO);
		ComprasPlugin.Comprar(produto);
	}

	// Entregar brinde
	public override void EntregarBrinde(TipoDeBrinde tipo, int qtd)
	{
		// The two checks are independent. A brinde of any other type credits nothing but is still
		// reset and the shop still closes.
		if(tipo == TipoDeBrinde.ESMERALDA) { EntregarEsmeraldas(qtd); }
		if(tipo == TipoDeBrinde.MOEDA) { EntregarMoedas(qtd); }
		PushNotificationsHelper.ResetarBrinde();

		Fechar();
	}

	// Entregar compra
	public override void EntregarCompra(string codigoProduto)
	{
		// ENTREGANDO holds only during this call, which always ends at AGUARDANDO_USUARIO. A code
		// found in no entry credits nothing.
		SetEstadoLoja(EstadoLoja.ENTREGANDO);

		foreach(Produto p in produtos)
		{
			// The loop does not stop at the first match, so two entries with the same code would
			// both be delivered.
			if(p.codigo == codigoProduto)
			{
				// dar items
				if(p.tipo == TipoProduto.ESMERALDAS) { EntregarEsmeraldas(p.quantidade); }
				if(p.tipo == TipoProduto.MOEDAS) { EntregarMoedas(p.quantidade); }
				if(p.tipo == TipoProduto.ADS)
				{
					// The flag check makes a repeated delivery of the ads product do nothing: no
					// second save and no close.
					if(!PlayerInfo.GetPlayerInfo().removeuAds)
					{
						PlayerInfo.GetPlayerInfo().removeuAds = true;
						PlayerInfo.GetPlayerInfo().Salvar(true, false);
						// Saved first, then the ads module is told, so both agree that ads are
						// removed.
						Anuncios.SetRemoveuAds(true);

						if(tipoLoja == 1) { Fechar(); }
					}
				}

				if(p.tipo == TipoProduto.DESBLOQUEAR_VISUAL)
				{
					if(!PlayerInfo.GetPlayerInfo().desbloqueouVisual && !PlayerInfo.GetPlayerInfo().acessoPremium)
					{
						PlayerInfo.GetPlayerInfo().acessoPremium = true;
						PlayerPrefs.SetInt("accPrem", 1);
						PlayerInfo.GetPlayerInfo().Salvar(true, false);

						if(tipoLoja == 4) { Fechar(); }
					}
				}

				if(p.tipo == TipoProduto.ACESSO_PREMIUM)
				{
					// Premium is written both to PlayerInfo and to the "accPrem" preference before
					// saving. An already-premium player is left untouched.
					if(!PlayerInfo.GetPlayerInfo().acessoPremium)
					{
						PlayerInfo.GetPlayerInfo().acessoPremium = true;
						PlayerPrefs.SetInt("accPrem", 1);
						PlayerInfo.GetPlayerInfo().Salvar(true, false);

						if(tipoLoja == 4) { Fechar(); }
					}
				}
			}
		}

		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}

	// Dar gemas
	public override void EntregarEsmeraldas(int qtd)
	{
		// Same three steps as EntregarMoedas: add to PlayerInfo, CarregarDados on the status, then
		// save. The last two run after the add.
		playerInfo.AddEsmeraldas(qtd);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(true, true);
	}

	// Dar moedas
	public override void EntregarMoedas(int qtd)
	{
		playerInfo.AddMoedas(qtd);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar(true, true);
	}

	public override void Fechar()
	{
		// With another submenu open in the main menu, only this component is disabled, which runs
		// OnDisable. Otherwise the base close runs.
		if(menuPrincipal.TemSubMenuAberto()) { enabled = false; }
		else { base.Fechar(); }
	}

	// ################################################## Resultados

	public override void SucessoNaCompra(string idProduto) { EntregarCompra(idProduto); }
	/// <summary>
	/// A failed purchase and both consume results return the shop to waiting for the user.
	/// </summary>
	public override void FalhouNaCompra(string msg) { SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO); }
	public override void Consumiu(string msg) { SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO); }
	public override void NaoConsumiu(string msg) { SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO); }

	public override void RecebeuDisponiveis(Produto[] prdts)
	{
		// Replaces the local catalogue with the plugin's array. Later codes matched in
		// EntregarCompra and the slot RemoverAds buys both come from it.
		produtos = prdts;
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void NaoRecebeuDisponiveis(string msg) { SetEstadoLoja(EstadoLoja.INDISPONIVEL); }

	public override void ConectouAoServico(string msg)
	{
		// BUSCANDO lasts only for this call, since RecebeuDisponiveis moves on at once.
		// ultimoEstado then ends as BUSCANDO.
		SetEstadoLoja(EstadoLoja.BUSCANDO);
		RecebeuDisponiveis(ComprasPlugin.GetProdutosDisponiveis());
	}

	public override void NaoConectouAoServico(string msg) { SetEstadoLoja(EstadoLoja.INDISPONIVEL); }

	public override IEnumerator ProdutoJaAdquirido(string msg)
	{
		// As an iterator this does nothing unless started as a coroutine. The notice appears after
		// half a second and lasts two.
		yield return new WaitForSeconds(0.5f);
		SetEstadoLoja(EstadoLoja.PRODUTO_JA_ADQUIRIDO);
		yield return new WaitForSeconds(2);
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void RecebeuComprados(string msg) { }
	/// <summary>
	/// Starts the not-found notice as a coroutine, since calling the iterator directly would never
	/// run it.
	/// </summary>
	public override void NaoRecebeuComprados(string msg) { StartCoroutine(NenhumProdutoEncontrado()); }

	public override IEnumerator NenhumProdutoEncontrado()
	{
		// Set before the first yield, so the notice shows as soon as the coroutine starts. It
		// returns to waiting after one second.
		SetEstadoLoja(EstadoLoja.COMPRAS_NAO_ENCONTRADAS);
		yield return new WaitForSeconds(1);
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}

	// Hooks of the shop's view (GUILoja overrides them).
	public virtual void OnGUI() {}
	public virtual void Update() {}
	public virtual IEnumerator AcionarBotao(string _bt) { yield break; }
	public virtual void OuyaGUI() {}

	public override IEnumerator ComprasResgatadas(string msg)
	{
		// Same pattern as NenhumProdutoEncontrado: the notice shows at once and the shop waits
		// again after one second.
		SetEstadoLoja(EstadoLoja.COMPRAS_RESGATADAS);
		yield return new WaitForSeconds(1);
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
}

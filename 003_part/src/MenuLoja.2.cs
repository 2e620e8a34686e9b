using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityScript.Lang;

[Serializable]
public class MenuLoja : SubMenuPrincipal
{

	public override void SetTipo ( int tipo  )
	{
		this.tipoLoja = tipo;
	}

	protected override void SetEstadoLoja ( MenuLoja.EstadoLoja estado  )
	{
		this.ultimoEstado = this.estadoDaLoja;
		if (estado == MenuLoja.EstadoLoja.AGUARDANDO_USUARIO)	{
			this.ocupada = false;
		} else {
			this.ocupada = true;
		}
		this.estadoDaLoja = estado;
	}

	protected override MenuLoja.EstadoLoja GetEstadoLoja ()
	{
		return this.estadoDaLoja;
	}

	protected override MenuLoja.EstadoLoja GetUltimoEstadoDaLoja ()
	{
		return this.ultimoEstado;
	}

	public static bool LojaAberta ()
	{
		return MenuLoja.lojaAberta;
	}

	public override void Awake ()
	{
		base.Awake();
		this.SetupProdutos();
		this.ultimoEstado = MenuLoja.EstadoLoja.INDISPONIVEL;
	}

	public override void OnEnable ()
	{
		MenuLoja.lojaAberta = true;
		this.SetEstadoLoja(MenuLoja.EstadoLoja.CONECTANDO);
		ComprasPlugin.Inicializar(this.gameObject);
	}

	public override void OnDisable ()
	{
		ComprasPlugin.Encerrar();
		this.tipoLoja = 0;
		MenuLoja.lojaAberta = false;
	}

	public override void SetupProdutos ()
	{
		Produto localVal0 = null as Produto;
		this.produtos = (new Produto[11]);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("10000");
		(localVal0 as Produto).tipo = TipoProduto.MOEDAS;
		(localVal0 as Produto).codigo = "p0001";
		(localVal0 as Produto).codigoGoogleIAB = ("moedas_001" as string);
		(localVal0 as Produto).codigoAppStore = ("moedas_001" as string);
		(localVal0 as Produto).codigoOuya = ("moedas_001" as string);
		(localVal0 as Produto).codigoWindowsStore = ("moedas_001" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("moedas_001" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[0] = (localVal0 as Produto);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("50000");
		(localVal0 as Produto).tipo = TipoProduto.MOEDAS;
		(localVal0 as Produto).codigo = "p0002";
		(localVal0 as Produto).codigoGoogleIAB = ("moedas_002" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.moedas_002" as string);
		(localVal0 as Produto).codigoOuya = ("moedas_002" as string);
		(localVal0 as Produto).codigoWindowsStore = ("moedas_002" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("moedas_002" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[1] = (localVal0 as Produto);

		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("130000");
		(localVal0 as Produto).tipo = TipoProduto.MOEDAS;
		(localVal0 as Produto).codigo = "p0009";
		(localVal0 as Produto).codigoGoogleIAB = ("moedas_005" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.moedas_005" as string);
		(localVal0 as Produto).codigoOuya = ("moedas_005" as string);
		(localVal0 as Produto).codigoWindowsStore = ("moedas_005" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("moedas_005" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[2] = (localVal0 as Produto);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("300000");
		(localVal0 as Produto).tipo = TipoProduto.MOEDAS;
		(localVal0 as Produto).codigo = "p0003";
		(localVal0 as Produto).codigoGoogleIAB = ("moedas_003" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.moedas_003" as string);
		(localVal0 as Produto).codigoOuya = ("moedas_003" as string);
		(localVal0 as Produto).codigoWindowsStore = ("moedas_003" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("moedas_003" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[3] = (localVal0 as Produto);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("1000000");
		(localVal0 as Produto).tipo = TipoProduto.MOEDAS;
		(localVal0 as Produto).codigo = "p0004";
		(localVal0 as Produto).codigoGoogleIAB = ("moedas_004" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.moedas_004" as string);
		(localVal0 as Produto).codigoOuya = ("moedas_004" as string);
		(localVal0 as Produto).codigoWindowsStore = ("moedas_004" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("moedas_004" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[9] = (localVal0 as Produto);

		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("30");
		(localVal0 as Produto).tipo = TipoProduto.ESMERALDAS;
		(localVal0 as Produto).codigo = "p0005";
		(localVal0 as Produto).codigoGoogleIAB = ("esmeraldas_001" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.esmeraldas_001" as string);
		(localVal0 as Produto).codigoOuya = ("esmeraldas_001" as string);
		(localVal0 as Produto).codigoWindowsStore = ("esmeraldas_001" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("esmeraldas_001" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[4] = (localVal0 as Produto);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("150");
		(localVal0 as Produto).tipo = TipoProduto.ESMERALDAS;
		(localVal0 as Produto).codigo = "p0006";
		(localVal0 as Produto).codigoGoogleIAB = ("esmeraldas_002" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.esmeraldas_002" as string);
		(localVal0 as Produto).codigoOuya = ("esmeraldas_002" as string);
		(localVal0 as Produto).codigoWindowsStore = ("esmeraldas_002" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("esmeraldas_002" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[5] = (localVal0 as Produto);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("390");
		(localVal0 as Produto).tipo = TipoProduto.ESMERALDAS;
		(localVal0 as Produto).codigo = "p0010";
		(localVal0 as Produto).codigoGoogleIAB = ("esmeraldas_005" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.esmeraldas_005" as string);
		(localVal0 as Produto).codigoOuya = ("esmeraldas_005" as string);
		(localVal0 as Produto).codigoWindowsStore = ("esmeraldas_005" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("esmeraldas_005" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[6] = (localVal0 as Produto);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("900");
		(localVal0 as Produto).tipo = TipoProduto.ESMERALDAS;
		(localVal0 as Produto).codigo = "p0007";
		(localVal0 as Produto).codigoGoogleIAB = ("esmeraldas_003" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.esmeraldas_003" as string);
		(localVal0 as Produto).codigoOuya = ("esmeraldas_003" as string);
		(localVal0 as Produto).codigoWindowsStore = ("esmeraldas_003" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("esmeraldas_003" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[7] = (localVal0 as Produto);
		
		localVal0 = new Produto();
		(localVal0 as Produto).quantidade = int.Parse("3000");
		(localVal0 as Produto).tipo = TipoProduto.ESMERALDAS;
		(localVal0 as Produto).codigo = "p0008";
		(localVal0 as Produto).codigoGoogleIAB = ("esmeraldas_004" as string);
		(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.esmeraldas_004" as string);
		(localVal0 as Produto).codigoOuya = ("esmeraldas_004" as string);
		(localVal0 as Produto).codigoWindowsStore = ("esmeraldas_004" as string);
		(localVal0 as Produto).codigoWindowsStoreApps = ("esmeraldas_004" as string);
		(localVal0 as Produto).consumoImediato = true;
		this.produtos[10] = (localVal0 as Produto);

		localVal0 = new Produto();
		if (((GameInfo.GetTipoAndroid() == TipoAndroid.OUYA) || ((bool)(Application.platform == RuntimePlatform.MetroPlayerARM || Application.platform == RuntimePlatform.MetroPlayerX64 || Application.platform == RuntimePlatform.MetroPlayerX86))))		{
			(localVal0 as Produto).tipo = TipoProduto.DESBLOQUEAR_VISUAL;
			(localVal0 as Produto).codigo = "p0012";
			(localVal0 as Produto).quantidade = int.Parse("30000");
			(localVal0 as Produto).codigoGoogleIAB = (String.Empty as string);
			(localVal0 as Produto).codigoAppStore = (String.Empty as string);
			(localVal0 as Produto).codigoOuya = ("desbloquear_visual" as string);
			(localVal0 as Produto).codigoWindowsStore = (String.Empty as string);
			(localVal0 as Produto).codigoWindowsStoreApps = ("desbloquear_visual" as string);
			(localVal0 as Produto).consumoImediato = false;
		} else {
			(localVal0 as Produto).tipo = TipoProduto.ADS;
			(localVal0 as Produto).codigo = "p0011";
			(localVal0 as Produto).codigoGoogleIAB = ("remover_anuncios" as string);
			(localVal0 as Produto).codigoAppStore = ("com.RenraniaInteractive.QualarioGame.remover_anuncios" as string);
			(localVal0 as Produto).codigoOuya = (String.Empty as string);
			(localVal0 as Produto).codigoWindowsStore = ("remover_anuncios" as string);
			(localVal0 as Produto).codigoWindowsStoreApps = ("remover_anuncios" as string);
			(localVal0 as Produto).consumoImediato = false;
		}
		this.produtos[8] = (localVal0 as Produto);
	}

	public override void ResgatarCompras ()
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.BUSCANDO_COMPRADOS);
		ComprasPlugin.GetProdutosComprados();
	}

	public override void RemoverAds ()
	{
		this.ComprarProduto(this.produtos[8]);
	}

	public override void DesbloquearVisual ()
	{
		this.ComprarProduto(this.produtos[8]);
	}

	public override void Start ()
	{
		if ((!this.playerStatus))
		{
			this.playerStatus = this.playerInfo.GetPlayerStatus();
		}
	}

	public override void ComprarProduto ( Produto produto  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.COMPRANDO);
		ComprasPlugin.Comprar(produto);
	}

	public override void EntregarBrinde ( TipoDeBrinde tipo , int qtd  )
	{
		if (tipo == TipoDeBrinde.ESMERALDAS)		{
			this.EntregarEsmeraldas(qtd);
		}
		if (tipo == TipoDeBrinde.MOEDAS)		{
			this.EntregarMoedas(qtd);
		}
		PushNotificationsHelper.ResetarBrinde();
		this.Fechar();
	}

	public override void EntregarCompra ( string codigoProduto  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.ENTREGANDO);
		string codigo = codigoProduto;
		for (int i = 0; i < this.produtos.Length; i++)
		{
			if ((!(this.produtos[i].GetCodigoDeLoja() != codigo)))
			{
				{
					Produto localVal0 = this.produtos[i] as Produto;
					if (((localVal0 as Produto).tipo == TipoProduto.ESMERALDAS))
					{
						this.EntregarEsmeraldas((localVal0 as Produto).quantidade);
					}
					if (((localVal0 as Produto).tipo == TipoProduto.MOEDAS))
					{
						this.EntregarMoedas((localVal0 as Produto).quantidade);
					}
					if ((((localVal0 as Produto).tipo == TipoProduto.ADS) && (!PlayerInfo.GetPlayerInfo().removeuAds)))
					{
						PlayerInfo.GetPlayerInfo().removeuAds = true;
						PlayerInfo.GetPlayerInfo().Salvar(true, false);
						Anuncios.SetRemoveuAds(true);
						if ((this.tipoLoja == 1))
						{
							this.Fechar();
						}
					}
					if (((localVal0 as Produto).tipo == TipoProduto.DESBLOQUEAR_VISUAL && (!PlayerInfo.GetPlayerInfo().desbloqueouVisual)))
					{
						this.EntregarMoedas((localVal0 as Produto).quantidade);
						PlayerInfo.GetPlayerInfo().desbloqueouVisual = true;
						PlayerPrefs.SetInt("desVis", 1);
						PlayerInfo.GetPlayerInfo().Salvar(true, false);
						if ((this.tipoLoja == 2))
						{
							this.Fechar();
						}
					}
				}
			}
		}
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void EntregarEsmeraldas ( int qtd  )
	{
		this.playerInfo.AddEsmeraldas(qtd);
		this.playerInfo.GetPlayerStatus().CarregarDados();
		this.playerInfo.Salvar(true, true);
	}

	public override void EntregarMoedas ( int qtd  )
	{
		this.playerInfo.AddMoedas(qtd);
		this.playerInfo.GetPlayerStatus().CarregarDados();
		this.playerInfo.Salvar(true, true);
	}

	public override void Fechar ()
	{
		if (this.menuPrincipal.TemSubMenuAberto())		{
			this.enabled = false;
		} else {
			base.Fechar();
		}
	}

	public override void SucessoNaCompra ( string detalhesCompra  )
	{
		JSONObject obj = null as JSONObject;
		if ((Application.platform == RuntimePlatform.Android)) {
			if ((GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)) {
				obj = (JSONObject.Parse(detalhesCompra) as JSONObject);
				this.EntregarCompra((obj as JSONObject).GetString("productId"));
				ComprasPlugin.SetCodigoUltimaCompra((obj as JSONObject).GetString("idCompra"));
			} else {
				obj = (JSONObject.Parse(detalhesCompra) as JSONObject);
				if ((!ComprasPlugin.ConsumoImediato())) {
					this.EntregarCompra((obj as JSONObject).GetString("productId"));
				}
				ComprasPlugin.SetCodigoUltimaCompra((obj as JSONObject).GetString("productId"));
			}
		} else if ((Application.platform == RuntimePlatform.IPhonePlayer)) {
			this.EntregarCompra(detalhesCompra);
			ComprasPlugin.SetCodigoUltimaCompra(detalhesCompra);
		} else if (Application.platform == RuntimePlatform.WP8Player) {
			string codigoProduto = detalhesCompra;
			this.EntregarCompra(codigoProduto);
			ComprasPlugin.SetCodigoUltimaCompra(codigoProduto);
		} else {
			this.EntregarCompra(detalhesCompra);
			ComprasPlugin.SetCodigoUltimaCompra(String.Empty);
		}
	}

	public override void FalhouNaCompra ( string msg  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void Consumiu ( string msg  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void NaoConsumiu ( string msg  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void RecebeuDisponiveis ( string msg  )
	{
		int i = 0;
		int j = 0;
		JSONArray arrayJson = null as JSONArray;
		JSONObject itemProdutoJson = null as JSONObject;
		if ((Application.platform == RuntimePlatform.Android)) {
			arrayJson = (JSONArray.Parse(msg) as JSONArray);
			if ((GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)) {
				for (i = 0; i < (arrayJson as JSONArray).Length; i++) {
					itemProdutoJson = (arrayJson[i].Obj as JSONObject);
					for (j = 0; j < this.produtos.Length; j++) {
						if ((itemProdutoJson.GetString("productId") == this.produtos[j].codigoOuya)) {
							this.produtos[j].nome = (itemProdutoJson as JSONObject).GetString("name");
							this.produtos[j].preco = (itemProdutoJson as JSONObject).GetString("price");
							this.produtos[j].descricao = (itemProdutoJson as JSONObject).GetString("description");
						}
					}
				}
			} else {
				for (i = 0; i < (arrayJson as JSONArray).Length; i++) {
					itemProdutoJson = (arrayJson[i].Obj as JSONObject);
					for (j = 0; j < this.produtos.Length; j++) {
						if ((itemProdutoJson.GetString("productId") == this.produtos[j].codigoGoogleIAB)) {
							this.produtos[j].nome = (itemProdutoJson as JSONObject).GetString("title");
							this.produtos[j].preco = (itemProdutoJson as JSONObject).GetString("price");
							this.produtos[j].descricao = (itemProdutoJson as JSONObject).GetString("description");
						}
					}
				}
			}
		} else if ((Application.platform == RuntimePlatform.IPhonePlayer)) {
			arrayJson = (JSONArray.Parse(msg) as JSONArray);
			for (i = 0; i < (arrayJson as JSONArray).Length; i++) {
				itemProdutoJson = (arrayJson[i].Obj as JSONObject);
				for (j = 0; j < this.produtos.Length; j++) {
					if ((itemProdutoJson.GetString("productIdentifier") == this.produtos[j].codigoAppStore)) {
						this.produtos[j].nome = (itemProdutoJson as JSONObject).GetString("localizedTitle");
						this.produtos[j].preco = (itemProdutoJson as JSONObject).GetString("price");
						this.produtos[j].descricao = (itemProdutoJson as JSONObject).GetString("localizedDescription");
					}
				}
			}
		} else if (Application.platform == RuntimePlatform.WP8Player) {
			arrayJson = (JSONArray.Parse(msg) as JSONArray);
			for (i = 0; i < (arrayJson as JSONArray).Length; i++) {
				itemProdutoJson = (arrayJson[i].Obj as JSONObject);
				for (j = 0; j < this.produtos.Length; j++) {
					if ((itemProdutoJson.GetString("ProductId") == this.produtos[j].codigoWindowsStore)) {
						this.produtos[j].nome = (itemProdutoJson as JSONObject).GetString("Name");
						this.produtos[j].preco = (itemProdutoJson as JSONObject).GetString("FormattedPrice");
						this.produtos[j].descricao = (itemProdutoJson as JSONObject).GetString("Description");
					}
				}
			}
		}
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void NaoRecebeuDisponiveis ( string msg  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.INDISPONIVEL);
	}

	public override void ConectouAoServico ( string msg  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.BUSCANDO);
		ComprasPlugin.GetProdutosDisponiveis(this.produtos);
	}

	public override void NaoConectouAoServico ( string msg  )
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.INDISPONIVEL);
	}

	//Erro no plugin de Compra.
	public override void ErroNoPlugin ( string msg  )
	{
		if ((this.ultimoEstado == MenuLoja.EstadoLoja.AGUARDANDO_USUARIO))
		{
			this.SetEstadoLoja(this.ultimoEstado);
		}
		else
		{
			this.SetEstadoLoja(MenuLoja.EstadoLoja.INDISPONIVEL);
		}
	}

	public override IEnumerator ProdutoJaAdquirido ( string msg  )
	{
		yield return new WaitForSeconds(0.5f);
		this.SetEstadoLoja(MenuLoja.EstadoLoja.PRODUTO_JA_ADQUIRIDO);
		yield return new WaitForSeconds(((float)2));
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override void RecebeuComprados ( string msg  )
	{
		if ((GameInfo.GetTipoAndroid() == TipoAndroid.GOOGLE_PLAY)) {
			int i;
			int j;
			JSONArray arrayJson = null as JSONArray;
			JSONObject itemProdutoJson = null as JSONObject;
			arrayJson = (JSONArray.Parse(msg) as JSONArray);
			for (i = 0; i < (arrayJson as JSONArray).Length; i++) {
				itemProdutoJson = (arrayJson[i].Obj as JSONObject);
				for (j = 0; j < this.produtos.Length; j++) {
					if ((itemProdutoJson.GetString("productId") == this.produtos[j].codigoGoogleIAB)) {
						if ((this.produtos[j].consumoImediato)) {
							ComprasPlugin.Consumir(this.produtos[j].GetCodigoDeLoja());
						} else {
							this.EntregarCompra(this.produtos[j].GetCodigoDeLoja());
						}
					}
				}
			}
		} else if ((msg.Contains(this.produtos[8].GetCodigoDeLoja()))) {
			this.EntregarCompra(this.produtos[8].GetCodigoDeLoja());
		} else {
			StartCoroutine_Auto(this.NenhumProdutoEncontrado());
		}
	}

	public override void NaoRecebeuComprados ( string msg  )
	{
		StartCoroutine_Auto(this.NenhumProdutoEncontrado());
	}

	public override IEnumerator NenhumProdutoEncontrado ()
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.COMPRAS_NAO_ENCONTRADAS);
		yield return new WaitForSeconds(((float)1));
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}

	public override IEnumerator ComprasResgatadas ()
	{
		this.SetEstadoLoja(MenuLoja.EstadoLoja.COMPRAS_RESGATADAS);
		yield return new WaitForSeconds(((float)1));
		this.SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
	}
}

using System;
using System.Collections;
using Boomlagoon.JSON;
using UnityEngine;

//===================================================================================================
/// @brief Loja do jogo (IN-APP PURCHASE).
//===================================================================================================
[System.Serializable]
public partial class MenuLoja : SubMenuPrincipal
{
	//A quantidade que cada produto vai entregar.
	const int QTD_MOEDAS_0   = 10000;
	const int QTD_MOEDAS_1   = 50000;
	const int QTD_MOEDAS_2   = 130000;
	const int QTD_MOEDAS_3   = 300000;
	const int QTD_ESMERALDAS_0 = 30;
	const int QTD_ESMERALDAS_1 = 150;
	const int QTD_ESMERALDAS_2 = 390;
	const int QTD_ESMERALDAS_3 = 900;
	
	//Codigo interno do produto
	const string CODIGO_MOEDAS_0   = "p0001";
	const string CODIGO_MOEDAS_1   = "p0002";
	const string CODIGO_MOEDAS_2   = "p0009";
	const string CODIGO_MOEDAS_3   = "p0003";
	const string CODIGO_ESMERALDAS_0 = "p0005";
	const string CODIGO_ESMERALDAS_1 = "p0006";
	const string CODIGO_ESMERALDAS_2 = "p0010";
	const string CODIGO_ESMERALDAS_3 = "p0007";
		
	public const string CODIGO_REMOVER_ADS = "p0011";
	
	public override void SetTipo(int tipo)
	{
		tipoLoja = tipo;
	}
	
	protected override void SetEstadoLoja(EstadoLoja estado)
	{
		ultimoEstado = estadoDaLoja;
		if( estado == EstadoLoja.AGUARDANDO_USUARIO )
			ocupada = false;
		else
			ocupada = true;
		
		estadoDaLoja = estado;
	}
	
	protected override EstadoLoja GetEstadoLoja()
	{
		return estadoDaLoja;
	}
	
	protected override EstadoLoja GetUltimoEstadoDaLoja()
	{
		return ultimoEstado;
	}	
		
	public static bool LojaAberta()
	{	
		return lojaAberta;
	}
	
	public override void Awake()
	{
		base.Awake();
		SetupProdutos();
		ultimoEstado = EstadoLoja.INDISPONIVEL;
	}
	
	public override void OnEnable()
	{	
		lojaAberta = true;
		SetEstadoLoja(EstadoLoja.CONECTANDO);
		
		
		ComprasPlugin.Inicializar(gameObject.name);
	}
	
	public override void OnDisable()
	{
		ComprasPlugin.Encerrar();
		tipoLoja = 0;
		lojaAberta = false;
	}
	
	
	public override void SetupProdutos() 
	{
		Produto produto = null;
		produtos = new Produto[9];
		
		//Preparando os produtos que estarao a venda.
		produto          = new Produto();
		produto.quantidade = QTD_MOEDAS_0;
		produto.tipo       = TipoProduto.MOEDAS;
		produto.codigo     = CODIGO_MOEDAS_0;
		produto.codigoGoogleIAB   = "moedas_001";
		produto.codigoAppStore = "moedas_001";
		produto.codigoOuya     = "moedas_001";
		produto.codigoWindowsStore = "_moedas_001";
		produto.consumoImediato= true;		
		produtos[0] = produto;	
				
		produto          = new Produto();
		produto.quantidade = QTD_MOEDAS_1;		
		produto.tipo       = TipoProduto.MOEDAS;
		produto.codigo     = CODIGO_MOEDAS_1;
		produto.codigoGoogleIAB   = "moedas_002";
		produto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_002";
		produto.codigoOuya     = "moedas_002";
		produto.codigoWindowsStore = "_moedas_002";
		produto.consumoImediato= true;
		produtos[1] = produto;
		

		produto            = new Produto();
		produto.quantidade = QTD_MOEDAS_2;		
		produto.tipo       = TipoProduto.MOEDAS;
		produto.codigo     = CODIGO_MOEDAS_2;
		produto.codigoGoogleIAB   = "moedas_005";
		produto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_005";
		produto.codigoOuya     = "moedas_005";
		produto.codigoWindowsStore = "_moedas_005";
		produto.consumoImediato= true;	
		produtos[2] = produto;	
		
		
		produto            = new Produto();
		produto.quantidade = QTD_MOEDAS_3;		
		produto.tipo       = TipoProduto.MOEDAS;
		produto.codigo     = CODIGO_MOEDAS_3;
		produto.codigoGoogleIAB   = "moedas_003";
		produto.codigoAppStore = "com.SolsaRex.QualarioGame.moedas_003";
		produto.codigoOuya     = "moedas_003";
		produto.codigoWindowsStore = "_moedas_003";
		produto.consumoImediato= true;	
		produtos[3] = produto;	
		

		produto            = new Produto();
		produto.quantidade = QTD_ESMERALDAS_0;		
		produto.tipo       = TipoProduto.ESMERALDAS;
		produto.codigo     = CODIGO_ESMERALDAS_0;
		produto.codigoGoogleIAB   = "esmeraldas_001";
		produto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_001";
		produto.codigoOuya     = "esmeraldas_001";
		produto.codigoWindowsStore = "_esmeraldas_001";
		produto.consumoImediato= true;	
		produtos[4] = produto;
		
		
		
		produto            = new Produto();
		produto.quantidade = QTD_ESMERALDAS_1;		
		produto.tipo       = TipoProduto.ESMERALDAS;
		produto.codigo     = CODIGO_ESMERALDAS_1;
		produto.codigoGoogleIAB   = "esmeraldas_002";
		produto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_002";
		produto.codigoOuya     = "esmeraldas_002";
		produto.codigoWindowsStore = "_esmeraldas_002";
		produto.consumoImediato= true;	
		produtos[5] = produto;
		
		produto            = new Produto();
		produto.quantidade = QTD_ESMERALDAS_2;		
		produto.tipo       = TipoProduto.ESMERALDAS;
		produto.codigo     = CODIGO_ESMERALDAS_2;
		produto.codigoGoogleIAB   = "esmeraldas_005";
		produto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_005";
		produto.codigoOuya     = "esmeraldas_005";
		produto.codigoWindowsStore = "_esmeraldas_005";
		produto.consumoImediato= true;	
		produtos[6] = produto;
		
		
		produto            = new Produto();
		produto.quantidade = QTD_ESMERALDAS_3;		
		produto.tipo       = TipoProduto.ESMERALDAS;
		produto.codigo     = CODIGO_ESMERALDAS_3;
		produto.codigoGoogleIAB   = "esmeraldas_003";
		produto.codigoAppStore = "com.SolsaRex.QualarioGame.esmeraldas_003";
		produto.codigoOuya     = "esmeraldas_003";
		produto.codigoWindowsStore = "_esmeraldas_003";
		produto.consumoImediato= true;	
		produtos[7] = produto;
		
		produto            = new Produto();
		
		produto.tipo       = TipoProduto.ADS;
		produto.codigo     = CODIGO_REMOVER_ADS;
		produto.codigoGoogleIAB   = "remover_anuncios";
		produto.codigoAppStore = String.Empty;
		produto.codigoOuya     = String.Empty;
		produto.codigoWindowsStore = "_remover_anuncios";
		produto.consumoImediato= false;	
		produtos[8] = produto;		
	}
	

	public override void ResgatarCompras()
	{	
		SetEstadoLoja(EstadoLoja.BUSCANDO_COMPRADOS);
		ComprasPlugin.GetProdutosComprados();
	}
	
	public override void RemoverAds()
	{
		ComprarProduto(produtos[8]);
	}
	
	public override void Start()
	{		
		if( !playerStatus )
			playerStatus = playerInfo.GetPlayerStatus();
	}
	
	
	public override void ComprarProduto(Produto produto)
	{	
		SetEstadoLoja(EstadoLoja.COMPRANDO);
		ComprasPlugin.Comprar(produto);
	}
	
	
	public override void EntregarCompra(String codigoProduto)
	{		
		SetEstadoLoja(EstadoLoja.ENTREGANDO);
		
		foreach(Produto produto in produtos)
		{
			if( produto.GetCodigoDeLoja() == codigoProduto )
			{
				if( produto.tipo == TipoProduto.ESMERALDAS )
					EntregarEsmeraldas(produto.quantidade);
				
				if( produto.tipo == TipoProduto.MOEDAS )
					EntregarMoedas(produto.quantidade);
				
				if( produto.tipo == TipoProduto.ADS )
				{
					PlayerInfo.GetPlayerInfo().removeuAds = true;
					PlayerInfo.GetPlayerInfo().Salvar();
					Anuncios.SetRemoveuAds(true);
					Fechar();
				}
			}
		}
		
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void EntregarEsmeraldas(int qtd)
	{
		playerInfo.AddEsmeraldas(qtd);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar();
	}
	
	public override void EntregarMoedas(int qtd)
	{
		playerInfo.AddMoedas(qtd);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar();
	}
	
	public override void Fechar()
	{
		if( menuPrincipal.TemSubMenuAberto() )
			this.enabled = false;	
		else
			base.Fechar();
	}	
	
	
	public override void SucessoNaCompra(String detalhesCompra)
	{
		JSONObject json = null;
		
		if( Application.platform == RuntimePlatform.Android )
		{
			if( GameInfo.GetTipoAndroid() == TipoAndroid.OUYA )
			{
				//Ouya padroniza o tipo da mensagem para Sucesso, então preciso verificar aqui os produtos da Ouya.
				json = JSONObject.Parse(detalhesCompra);
				EntregarCompra( json.GetString("productId") );
				ComprasPlugin.SetCodigoUltimaCompra( json.GetString("idCompra") );
			}
			else
			{
				json = JSONObject.Parse(detalhesCompra);
				EntregarCompra( json.GetString("productId") );
				ComprasPlugin.SetCodigoUltimaCompra( json.GetString("purchaseToken") );
			}
		}
		
		else if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			json = JSONObject.Parse(detalhesCompra);
			
			EntregarCompra( json.GetString("productIdentifier") );
			ComprasPlugin.SetCodigoUltimaCompra( json.GetString("transactionIdentifier") );
		}	
		
		else if( Application.platform == RuntimePlatform.WP8Player )
		{
			String produto = detalhesCompra;
			EntregarCompra( produto );
			ComprasPlugin.SetCodigoUltimaCompra( produto );
		}
		
		
		//Sony não possui este recurso (está na mensagem Compra Sucedida)
		else
		{
			EntregarCompra( detalhesCompra );
			ComprasPlugin.SetCodigoUltimaCompra( String.Empty );
		}
	}
	
	public override void Consumiu(String msg)
	{
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void NaoConsumiu(String msg)
	{
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void RecebeuDisponiveis(String msg)
	{	
		JSONArray dp = null;
		JSONObject jp = null;
		
		if( Application.platform == RuntimePlatform.Android )
		{
			if( GameInfo.GetTipoAndroid() == TipoAndroid.OUYA )
			{
				dp = JSONArray.Parse(msg);
				
				for(int i=0; i<dp.Length; i++)
				{			
					jp = dp[i].Obj;
					for(int p=0; p<produtos.Length; p++)
					{
						if( jp.GetString("productId") == produtos[p].codigoOuya )
						{
							produtos[p].nome  = jp.GetString("name");
							produtos[p].preco = jp.GetString("price");
						}
					}
				}
			}
			else
			{
				dp = JSONArray.Parse(msg);
				
				for(int i=0; i<dp.Length; i++)
				{			
					jp = dp[i].Obj;
					for(int p=0; p<produtos.Length; p++)
					{
						if( jp.GetString("productId") == produtos[p].codigoGoogleIAB )
						{
							produtos[p].nome  = jp.GetString("title");
							produtos[p].preco = jp.GetString("price");
							produtos[p].descricao = jp.GetString("description");
						}
					}
				}
			}
		}
		
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			dp = JSONArray.Parse(msg);
			
			for(int i=0; i<dp.Length; i++)
			{			
				jp = dp[i].Obj;
				for(int p=0; p<produtos.Length; p++)
				{
					if( jp.GetString("productIdentifier") == produtos[p].codigoAppStore )
					{
						produtos[p].nome  = jp.GetString("localizedTitle");
						produtos[p].preco = jp.GetString("price");
					}
				}
			}
		}
		
		
		if( Application.platform == RuntimePlatform.WP8Player )
		{
			dp = JSONArray.Parse(msg);
			
			for(int i=0; i<dp.Length; i++)
			{			
				jp = dp[i].Obj;
				for(int p=0; p<produtos.Length; p++)
				{
					if( jp.GetString("ProductId") == produtos[p].codigoWindowsStore )
					{
						produtos[p].nome  = jp.GetString("Name");
						produtos[p].preco = jp.GetString("FormattedPrice");
					}
				}
			}
		}
		
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void NaoRecebeuDisponiveis(String msg)
	{
		SetEstadoLoja(EstadoLoja.INDISPONIVEL);
	}
	
	public override void ConectouAoServico(String msg)
	{
		SetEstadoLoja(EstadoLoja.BUSCANDO);
		ComprasPlugin.GetProdutosDisponiveis(produtos);
	}
	
	public override void NaoConectouAoServico(String msg)
	{
		SetEstadoLoja(EstadoLoja.INDISPONIVEL);
	}
	
	public override void ErroNoPlugin(String msg)
	{
		SetEstadoLoja(GetUltimoEstadoDaLoja());
	}
	
	public override IEnumerator ProdutoJaAdquirido(String msg)
	{
		yield return new WaitForSeconds(0.5f);
		SetEstadoLoja(EstadoLoja.PRODUTO_JA_ADQUIRIDO);
		yield return new WaitForSeconds(2);
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void RecebeuComprados(String msg)
	{
		if( msg.Contains( produtos[8].GetCodigoDeLoja() ) )
			EntregarCompra( produtos[8].GetCodigoDeLoja() );
		else
			StartCoroutine_Auto( NenhumProdutoEncontrado() );		
	}
	
	public override void NaoRecebeuComprados(String msg)
	{	
		StartCoroutine_Auto( NenhumProdutoEncontrado() );
	}
	
	public override IEnumerator NenhumProdutoEncontrado()
	{
		SetEstadoLoja(EstadoLoja.COMPRAS_NAO_ENCONTRADAS);
		yield return new WaitForSeconds(1);
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override IEnumerator ComprasResgatadas()
	{
		SetEstadoLoja(EstadoLoja.COMPRAS_RESGATADAS);
		yield return new WaitForSeconds(1);
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
}

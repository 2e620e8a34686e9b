using UnityEngine;
using System;
using Boomlagoon.JSON;

[Serializable]
public class MenuLoja : SubMenuPrincipal {

	protected override void SetEstadoLoja (EstadoLoja estado)
	{
		ultimoEstado = estadoDaLoja;
		
		if (estado == EstadoLoja.AGUARDANDO_USUARIO)
			ocupada = false;
		else
			ocupada = true;
		
		estadoDaLoja = estado;
	}
	
	protected override EstadoLoja GetEstadoLoja ()
	{
		return estadoDaLoja;
	}
	
	protected override EstadoLoja GetUltimoEstadoDaLoja ()
	{
		return ultimoEstado;
	}
	
	public static bool LojaAberta ()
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
		ComprasPlugin.Inicializar (gameObject.name);
	}
	
	public override void OnDisable ()
	{
		ComprasPlugin.Encerrar();
		lojaAberta = false;
	}
	
	public override void SetupProdutos ()
	{
		Produto produto = null;
		produtos = new Produto[8];
		
		produto = new Produto ();
		produto.quantidade = 10000;
		produto.tipo = TipoProduto.MOEDAS;
		produto.codigo = "p0001";
		produto.codigoGoogleIAB = "moedas_001";
		produto.codigoAppStore = "moedas_001";
		produto.codigoOuya = "moedas_001";
		produto.consumoImediato = true;
		produtos[0] = produto;
		
		produto = new Produto ();
		produto.quantidade = 50000;
		produto.tipo = TipoProduto.MOEDAS;
		produto.codigo = "p0002";
		produto.codigoGoogleIAB = "moedas_002";
		produto.codigoAppStore = "com.ExampleStudio.ExampleGame.moedas_002";
		produto.codigoOuya = "moedas_002";
		produto.consumoImediato = true;
		produtos[1] = produto;
		
		produto = new Produto ();
		produto.quantidade = 300000;
		produto.tipo = TipoProduto.MOEDAS;
		produto.codigo = "p0003";
		produto.codigoGoogleIAB = "moedas_003";
		produto.codigoAppStore = "com.ExampleStudio.ExampleGame.moedas_003";
		produto.codigoOuya = "moedas_003";
		produto.consumoImediato = true;
		produtos[2] = produto;
		
		produto = new Produto ();
		produto.quantidade = 1000000;
		produto.tipo = TipoProduto.MOEDAS;
		produto.codigo = "p0004";
		produto.codigoGoogleIAB = "moedas_004";
		produto.codigoAppStore = "com.ExampleStudio.ExampleGame.moedas_004";
		produto.codigoOuya = "moedas_004";
		produto.consumoImediato = true;
		produtos[3] = produto;
		
		produto = new Produto ();
		produto.quantidade = 30;
		produto.tipo = TipoProduto.ESMERALDAS;
		produto.codigo = "p0005";
		produto.codigoGoogleIAB = "esmeraldas_001";
		produto.codigoAppStore = "com.ExampleStudio.ExampleGame.esmeraldas_001";
		produto.codigoOuya = "esmeraldas_001";
		produto.consumoImediato = true;
		produtos[4] = produto;
		
		produto = new Produto ();
		produto.quantidade = 150;
		produto.tipo = TipoProduto.ESMERALDAS;
		produto.codigo = "p0006";
		produto.codigoGoogleIAB = "esmeraldas_002";
		produto.codigoAppStore = "com.ExampleStudio.ExampleGame.esmeraldas_002";
		produto.codigoOuya = "esmeraldas_002";
		produto.consumoImediato = true;
		produtos[5] = produto;
		
		produto = new Produto ();
		produto.quantidade = 900;
		produto.tipo = TipoProduto.ESMERALDAS;
		produto.codigo = "p0007";
		produto.codigoGoogleIAB = "esmeraldas_003";
		produto.codigoAppStore = "com.ExampleStudio.ExampleGame.esmeraldas_003";
		produto.codigoOuya = "esmeraldas_003";
		produto.consumoImediato = true;
		produtos[6] = produto;
		
		produto = new Produto ();
		produto.quantidade = 3000;
		produto.tipo = TipoProduto.ESMERALDAS;
		produto.codigo = "p0008";
		produto.codigoGoogleIAB = "esmeraldas_004";
		produto.codigoAppStore = "com.ExampleStudio.ExampleGame.esmeraldas_004";
		produto.codigoOuya = "esmeraldas_004";
		produto.consumoImediato = true;
		produtos[7] = produto;
	}
	
	public override void Start ()
	{
		if (!playerStatus)
			playerStatus = playerInfo.GetPlayerStatus ();
	}
	
	public override void ComprarProduto (Produto produto)
	{
		SetEstadoLoja(EstadoLoja.COMPRANDO);
		ComprasPlugin.Comprar (produto);
	}
	
	public override void EntregarCompra (string codigoProduto)
	{
		SetEstadoLoja(EstadoLoja.ENTREGANDO);
		string codigoProdutoString = codigoProduto;
		
		foreach(Produto produto in produtos)
		{
			if (produto.GetCodigoDeLoja() == codigoProdutoString)
			{
				if (produto.tipo == TipoProduto.ESMERALDAS)
					EntregarEsmeraldas (produto.quantidade);
				if (produto.tipo == TipoProduto.MOEDAS)
					EntregarMoedas (produto.quantidade);
			}
		}
		
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void EntregarEsmeraldas (int qtd)
	{
		playerInfo.AddEsmeraldas (qtd);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar();
	}
	
	public override void EntregarMoedas (int qtd)
	{
		playerInfo.AddMoedas (qtd);
		playerInfo.GetPlayerStatus().CarregarDados();
		playerInfo.Salvar();
	}
	
	public override void Fechar ()
	{
		if (menuPrincipal.TemSubMenuAberto())
			enabled = false;
		else
			base.Fechar();
	}
	
	public override void SucessoNaCompra (string detalhesCompra)
	{
		JSONObject compraJSON = null;
		
		if (Application.platform == RuntimePlatform.Android)
		{
			if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
			{
				compraJSON = JSONObject.Parse (detalhesCompra);
				
				EntregarCompra(compraJSON.GetString ("productId"));
				ComprasPlugin.SetCodigoUltimaCompra (compraJSON.GetString ("idCompra"));
			}
			else
			{
				compraJSON = JSONObject.Parse (detalhesCompra);
				
				EntregarCompra(compraJSON.GetString ("productId"));
				ComprasPlugin.SetCodigoUltimaCompra (compraJSON.GetString ("purchaseToken"));
			}
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			compraJSON = JSONObject.Parse (detalhesCompra);
			Debug.Log ("jsonObject: " + compraJSON);
			
			EntregarCompra(compraJSON.GetString ("productIdentifier"));
			ComprasPlugin.SetCodigoUltimaCompra (compraJSON.GetString ("transactionIdentifier"));
		}
		else
		{
			EntregarCompra (detalhesCompra);
			ComprasPlugin.SetCodigoUltimaCompra (string.Empty);
		}
	}
	
	public override void Consumiu (string msg)
	{
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void NaoConsumiu (string msg)
	{
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void RecebeuDisponiveis (string msg)
	{
		JSONArray jsonArrayObjects = null;
		JSONObject jsonObject = null;
		
		if (Application.platform == RuntimePlatform.Android)
		{
			jsonArrayObjects = JSONArray.Parse (msg);
			
			if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
			{
				for (int i = 0; i < jsonArrayObjects.Length; i++)
				{
					jsonObject = jsonArrayObjects[i].Obj;
					
					for (int j = 0; j < produtos.Length; j++)
					{
						if (jsonObject.GetString("productId") == produtos[j].codigoOuya)
						{
							produtos[j].nome = jsonObject.GetString ("name");
							produtos[j].preco = jsonObject.GetString ("price");
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < jsonArrayObjects.Length; i++)
				{
					jsonObject = jsonArrayObjects[i].Obj;
					
					for (int j = 0; j < produtos.Length; j++)
					{
						if (jsonObject.GetString("productId") == produtos[j].codigoGoogleIAB)
						{
							produtos[j].nome = jsonObject.GetString ("title");
							produtos[j].preco = jsonObject.GetString ("price");
						}
					}
				}
			}
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			jsonArrayObjects = JSONArray.Parse (msg);
			
			for (int i = 0; i < jsonArrayObjects.Length; i++)
			{
				jsonObject = jsonArrayObjects[i].Obj;
				
				for (int j = 0; j < produtos.Length; j++)
				{
					if (jsonObject.GetString("productIdentifier") == produtos[j].codigoAppStore)
					{
						produtos[j].nome = jsonObject.GetString ("localizedTitle");
						produtos[j].preco = jsonObject.GetString ("price");
					}
				}
			}
		}
		
		SetEstadoLoja(EstadoLoja.AGUARDANDO_USUARIO);
	}
	
	public override void NaoRecebeuDisponiveis (string msg)
	{
		SetEstadoLoja(EstadoLoja.INDISPONIVEL);
	}
	
	public override void ConectouAoServico (string msg)
	{
		SetEstadoLoja(EstadoLoja.BUSCANDO);
		ComprasPlugin.GetProdutosDisponiveis(produtos);
	}
	
	public override void NaoConectouAoServico (string msg)
	{
		SetEstadoLoja(EstadoLoja.INDISPONIVEL);
	}
	
	public override void ErroNoPlugin (string msg)
	{
		SetEstadoLoja(GetUltimoEstadoDaLoja());
	}

}

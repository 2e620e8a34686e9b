/*
 * Static wrapper around Unity IAP. Inicializar registers the products once, and later calls reuse
 * the single instance. Results reach the game only by SendMessage to the GameObject named in
 * Inicializar (ConectouAoServico, NaoConectouAoServico, SucessoNaCompra, FalhouNaCompra,
 * NaoRecebeuComprados). That object must therefore exist under that name. Comprar, Consumir and
 * the getters read instance directly, so they need a successful Inicializar first.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

[System.Serializable]
public class ComprasPlugin : IStoreListener
{
	
	private IStoreController controller;
	private IExtensionProvider extensions;
	
	private Produto[] produtos;
	
	[System.NonSerialized] private static ComprasPlugin instance;
	
	private bool inicializado;
	private string codigoUltimaCompra;
	private bool consumirUltimaCompraImediatamente;
	
	[System.NonSerialized] private static string nomeGameObject;
	
	public static bool Inicializado ()
	{
		return instance != null && instance.inicializado;
	}
	
	public static string GetCodigoUltimaCompra ()
	{
		return instance.codigoUltimaCompra;
	}
	
	/// <summary>
	/// When the current purchase is marked for immediate consumption, this calls Consumir, which
	/// only clears that flag.
	/// </summary>
	public static void SetCodigoUltimaCompra (string c)
	{
		instance.codigoUltimaCompra = c;
		
		if (instance.consumirUltimaCompraImediatamente)
			Consumir(instance.codigoUltimaCompra);
	}
	
	public static bool ConsumoImediato ()
	{
		return instance.consumirUltimaCompraImediatamente;
	}
	
	public static ProductType GetTipoDeProduto (bool vl)
	{
		return vl ? ProductType.Consumable : ProductType.NonConsumable;
	}
	
	public static void Inicializar (GameObject GO, Produto[] prdts)
	{
		nomeGameObject = GO.name;
		
		// A call made while initialization is still pending finds instance set but not
		// inicializado, and does nothing. A failed attempt clears instance, so the next call
		// starts over.
		if (instance == null)
		{
			instance = new ComprasPlugin();
			instance.consumirUltimaCompraImediatamente = false;

			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			IDs ids = null;
			
			instance.produtos = prdts;
			
			for (int i = 0, ni = prdts.Length; i < ni; i++)
			{
				ids = new IDs();
				// Each product's store code is mapped for Google Play, while the product itself is
				// registered under its codigo.
				ids.Add(prdts[i].GetCodigoDeLoja(), new string[] {"GooglePlay"});
				
				builder.AddProduct(prdts[i].codigo, GetTipoDeProduto(prdts[i].consumoImediato), ids);
			}
			
			UnityPurchasing.Initialize(instance, builder);
		}
		else if (instance.inicializado)
			GameObject.Find(nomeGameObject).SendMessage("ConectouAoServico", "ok");
	}
	
	public static void Encerrar ()
	{
	}
	
	public static void Comprar (Produto produto)
	{
		// The flag is taken from the product before the purchase starts, so SetCodigoUltimaCompra
		// can act on it in ProcessPurchase.
		instance.consumirUltimaCompraImediatamente = produto.consumoImediato;
		instance.controller.InitiatePurchase(produto.codigo);
	}
	
	public static void Consumir (string codigoDaCompra)
	{
		instance.consumirUltimaCompraImediatamente = false;
	}
	
	public static void GetProdutosComprados ()
	{
		GameObject.Find(nomeGameObject).SendMessage("NaoRecebeuComprados", "ok");
	}
	
	/// <summary>
	/// Writes the localized price, title and description into the same Produto objects in place.
	/// Products the store does not return keep their previous values.
	/// </summary>
	public static Produto[] GetProdutosDisponiveis ()
	{
		Product produtoDaLoja;
		
		for (int i = 0, ni = instance.produtos.Length; i < ni; i++)
		{
			produtoDaLoja = instance.controller.products.WithID(instance.produtos[i].codigo);
			
			if (produtoDaLoja != null)
			{
				instance.produtos[i].preco = produtoDaLoja.metadata.localizedPriceString;
				instance.produtos[i].nome = produtoDaLoja.metadata.localizedTitle;
				instance.produtos[i].descricao = produtoDaLoja.metadata.localizedDescription;
			}
		}
		
		return instance.produtos;
	}
	
	public virtual void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		inicializado = true;
		this.controller = controller;
    	this.extensions = extensions;
		GameObject.Find(nomeGameObject).SendMessage("ConectouAoServico", "ok");
	}

	public virtual void OnInitializeFailed (InitializationFailureReason error)
	{
    	inicializado = false;
		instance = null;
		GameObject.Find(nomeGameObject).SendMessage("NaoConectouAoServico", "ok");
	}
	
	public virtual PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		SetCodigoUltimaCompra(e.purchasedProduct.transactionID);
		GameObject.Find(nomeGameObject).SendMessage("SucessoNaCompra", e.purchasedProduct.definition.id);
		// Complete tells Unity IAP that the purchase is finished on this side.
		return PurchaseProcessingResult.Complete;
	}
	
	public virtual void OnPurchaseFailed (Product i, PurchaseFailureReason p)
	{
		GameObject.Find(nomeGameObject).SendMessage("FalhouNaCompra", "ok");
	}
}

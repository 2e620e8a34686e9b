using System;
using UnityEngine;

[Serializable]
public class GoogleIAB : MonoBehaviour {
    [NonSerialized] private static string         produtoEmCompra;
    /// <summary>
    /// Receiver of every result: each outcome is sent to it by SendMessage with the method name as
    /// a string, so Setup must run before any other call or callback uses it.
    /// </summary>
    [NonSerialized] private static GameObject     gameObjectResp;
    /// <summary>
    /// Becomes true only after a successful product retrieval in OnRetriveProductsFinised, and is
    /// reset to false when setup or retrieval fails.
    /// </summary>
    [NonSerialized] private static bool           _isInited = false;
    /// <summary>
    /// Holds the JSON array from the last successful retrieval, so GetProdutosDisponiveis can
    /// answer again without another store request.
    /// </summary>
    [NonSerialized] private static string         jsonProdutos;
    
    
    
    
    /// <summary>
    /// If already inited, answers at once with ConectouAoServico; otherwise subscribes the event
    /// handlers and starts loadStore, whose result arrives in OnBillingConnected.
    /// </summary>
    public static void Setup(GameObject Go){
		gameObjectResp = Go;
        if (_isInited == true){
            gameObjectResp.SendMessage("ConectouAoServico", "ok");
        }else{
            // The purchase and consume handlers stay subscribed; only the setup handler removes
            // itself when it fires.
            AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
            AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
            AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        	AndroidInAppPurchaseManager.Instance.loadStore();
        }
    }
    
    public static void Comprar(string sku){
    	produtoEmCompra = sku;
        // The outcome arrives later through OnProductPurchased.
        AndroidInAppPurchaseManager.Instance.purchase(sku);
    }
    
    public static void Consumir(string codigoDaCompra){
		Debug.Log("Chamou consumir do GoogleIAB codigoDaCOmpra = " + codigoDaCompra);
		// The outcome arrives through OnProductConsumed, which triggers delivery on success.
		AndroidInAppPurchaseManager.Instance.consume(codigoDaCompra);
	}
    
	public static void GetProdutosComprados(){
	}
	
    public static void GetProdutosDisponiveis(string skusStrings){
        
        if (_isInited == true){
    		gameObjectResp.SendMessage("RecebeuDisponiveis", jsonProdutos);
    	}else{
    		// The handler unsubscribes itself when it fires, so each request gets a single
    		// callback.
    		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
        	AndroidInAppPurchaseManager.Instance.retrieveProducDetails();
    	}
    }
    
	private static void OnBillingConnected(BillingResult result){
		// Unsubscribing first keeps a later setup event from reaching this handler again.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if(result.isSuccess) {
        	gameObjectResp.SendMessage("ConectouAoServico", "ok");
        }else{
        	gameObjectResp.SendMessage("NaoConectouAoServico", "ok");
        	// A successful setup leaves _isInited unchanged; only a successful retrieval sets it.
        	_isInited = false;
        }
        Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }
    
    
    
    private static void OnRetriveProductsFinised(BillingResult result){
	    AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
        
        if(result.isSuccess) {
        	
        	_isInited = true;
        	
            // Joins each product's originalJson into a JSON array; i counts appended items so
            // commas go only between them, e.g. products A and B give "[A,B]" and none gives "[]".
            string produtosJson = "[";
            int i =0;
            foreach(GoogleProductTemplate template in AndroidInAppPurchaseManager.Instance.inventory.products) {
                 if(i>0){
		         	produtosJson = produtosJson + ",";
		         }
		         produtosJson = produtosJson + template.originalJson;
		         i++;
            }
            produtosJson = produtosJson + "]";
            jsonProdutos = produtosJson;
            
            gameObjectResp.SendMessage("RecebeuDisponiveis",jsonProdutos);
            
            // RecebeuComprados is sent only when the inventory holds purchases; if none is in the
            // Purchased state, it carries "[]".
            if(AndroidInAppPurchaseManager.Instance.inventory.purchases.Count>0){
	            string produtosCompradosJson = "[";
	            i = 0;
	            foreach(GooglePurchaseTemplate template in AndroidInAppPurchaseManager.Instance.inventory.purchases) {
	            	// Only Purchased entries are included, and i counts only those, so skipped
	            	// entries add no comma.
	            	if(template.state==GooglePurchaseState.Purchased){
				         if(i>0){
				         	produtosCompradosJson = produtosCompradosJson + ",";
				         }
				         produtosCompradosJson = produtosCompradosJson + template.originalJson;
				         i++;
		            }
	            }
	            
	            produtosCompradosJson = produtosCompradosJson + "]";
	            
	            gameObjectResp.SendMessage("RecebeuComprados", produtosCompradosJson);
            }
            
        }else{
        	_isInited = false;
        	gameObjectResp.SendMessage("NaoRecebeuDisponiveis", "ok");
        }
        
        Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }
    
    private static void OnProductPurchased(BillingResult result){
    	
    	if(result.isSuccess) {
    		OnProcessingPurchasedProduct(result.purchase);
    	}else{
    		gameObjectResp.SendMessage("FalhouNaCompra", "ok");
    	}
    	
    	Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
    }
    
    private static void OnProductConsumed(BillingResult result){
        
        if(result.isSuccess) {
            OnProcessingConsumeProduct(result.purchase);
        }else{
        	gameObjectResp.SendMessage("NaoConsumiu", "ok");
        }
	
        Debug.Log("Consume Responce: " + result.response.ToString() + " " + result.message);
    }
    
    private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase){
    	// Sends the full purchase JSON; delivery itself waits for a successful consume.
    	gameObjectResp.SendMessage("SucessoNaCompra", purchase.originalJson);
	}
	
    private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase){
        // EntregarCompra carries the SKU and is sent before Consumiu; SendMessage runs the
        // receiver synchronously, so delivery is handled before the confirmation.
        gameObjectResp.SendMessage("EntregarCompra", purchase.SKU);
        gameObjectResp.SendMessage("Consumiu", "ok");
    }
    
}

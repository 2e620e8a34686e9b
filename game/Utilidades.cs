/*
 * Static helpers shared by the game: bool and float conversion, the product-code list each store
 * integration expects, interface sounds and cursor state. Each sound clip loads from Resources on
 * first use and is cached in a static field, so later calls skip the load.
 */
using UnityEngine;

[System.Serializable]
public class Utilidades : MonoBehaviour 
{

	#region Static Vars
	[System.NonSerialized] private static AudioClip somDeClique;
	[System.NonSerialized] private static AudioClip somDeAlternarBotoes;
	[System.NonSerialized] private static AudioClip somDeComprar;
	[System.NonSerialized] private static AudioClip somDeEquipar;
	[System.NonSerialized] private static AudioClip somDeAbrirFecharMenu;
	#endregion
	
	public static int BooleanToInt (bool vl)
	{
		return vl ? 1 : 0;
	}
	
	/// <summary>
	/// The threshold is strictly above 0.5: 0.5 gives false, 0.51 gives true.
	/// </summary>
	public static bool FloatToBoolean (float vl)
	{
		return vl > 0.5f;
	}
	
	// Retorna uma string no formato JSON para passar as informações dos produtos
	public static string GetCodigoDosProdutosJSONString (Produto[] produtos)
	{
		// Starts empty and stays empty on platforms other than Android, iPhone and WP8. Product
		// codes are inserted verbatim by string concatenation.
		string codigosJSON = string.Empty;
		
		int i = 0;
		Produto produto = null;
		
		if (Application.platform == RuntimePlatform.Android)
		{
			// No OUYA o padrão do código do produto é diferente
			if (GameInfo.GetTipoAndroid () == TipoAndroid.OUYA)
			{
				codigosJSON = "{\"produtos\": [";
				
				foreach (Produto p in produtos)
				{
					produto = p;
					
					// A comma goes before every item but the first. On OUYA, two products with
					// codes A and B give {"produtos": [{"identifier": "A"},{"identifier": "B"}] },
					// and an empty array gives {"produtos": [] }.
					if (i > 0)
							codigosJSON += ",";
					
					codigosJSON += "{\"identifier\": \"" + produto.codigoOuya + "\"}";
					i++;
				}
				codigosJSON += "] }";
			}
			else
			{
				codigosJSON = "{\"produtos\": [";
				
				foreach (Produto p in produtos)
				{
					produto = p;

					if (i > 0)
							codigosJSON += ",";
					
					codigosJSON += "{\"produtoSku\": \"" + produto.codigoGoogleIAB + "\"}";
					i++;
				}
				codigosJSON += "] }"; 
			}
		}
		
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// iOS and WP8 take a bare array of quoted codes, such as ["A","B"], instead of the
			// wrapped object used on Android.
			codigosJSON = "[";
			
			foreach (Produto p in produtos)
			{
				produto = p;
				
				if (i > 0)
						codigosJSON += ",";
				
				codigosJSON += "\"" + produto.codigoAppStore + "\"";
				i++;
			}
			
			codigosJSON += "]";
		}
		
		else if (Application.platform == RuntimePlatform.WP8Player)
		{
			codigosJSON = "[";
			
			foreach (Produto p in produtos)
			{
				produto = p;
				
				if (i > 0)
						codigosJSON += ",";
				
				codigosJSON += "\"" + produto.codigoWindowsStore + "\"";
				i++;
			}
			
			codigosJSON += "]";
		}
		
		return codigosJSON;
	}
	
	private static void TocarSom (AudioClip clip, float volume)
	{
		// Plays a one-shot clip at the world origin at the given volume.
		AudioSource.PlayClipAtPoint(clip, Vector3.zero, volume);
	}
	
	public static void SomDeClique ()
	{
		if (somDeClique == null)
			somDeClique = Resources.Load("Audio/Interface/som_de_clique") as AudioClip;
		
		TocarSom(somDeClique, 0.5f);
	}
	
	public static void SomDeAlternarBotoes ()
	{
		if (somDeAlternarBotoes == null)
			somDeAlternarBotoes = Resources.Load("Audio/Interface/som_de_alternar_botoes") as AudioClip;
		
		TocarSom(somDeAlternarBotoes, 1);
	}
	
	public static void SomDeComprar ()
	{
		if (somDeComprar == null)
			somDeComprar = Resources.Load("Audio/Interface/som_de_comprar") as AudioClip;
		
		TocarSom(somDeComprar, 1);
	}
	
	public static void SomDeEquipar ()
	{
		if (somDeEquipar == null)
			somDeEquipar = Resources.Load("Audio/Interface/som_de_equipar") as AudioClip;
		
		TocarSom(somDeEquipar, 1);
	}
	
	public static void SomDeAbrirFecharMenu ()
	{
		if (somDeAbrirFecharMenu == null)
			somDeAbrirFecharMenu = Resources.Load("Audio/Interface/abrir_fechar_menu") as AudioClip;
		
		TocarSom(somDeAbrirFecharMenu, 1);
	}
	
	public static string GetHashtagDaPlataforma ()
	{
		string hashtag = string.Empty;
		
		// Returns an empty string for any other Android store type.
		if (GameInfo.GetTipoAndroid () == TipoAndroid.GOOGLE_PLAY)
			hashtag = "GooglePlay";
		else if (GameInfo.GetTipoAndroid () == TipoAndroid.OUYA)
			hashtag = "Ouya";
		else if (GameInfo.GetTipoAndroid () == TipoAndroid.SAMSUNG_APPS)
			hashtag = "SamsungApps";
		
		return hashtag;
	}
	
	public static void OcultarCursor ()
	{
		Cursor.visible = false;
		// Hides and locks the cursor together; MostrarCursor reverses both settings.
		Cursor.lockState = CursorLockMode.Locked;
	}
	
	public static void MostrarCursor ()
	{
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
	}
}

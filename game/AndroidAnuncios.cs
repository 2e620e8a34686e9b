/*
 * Static ad front end that drives two ad networks in turn, chosen by indiceRedes: value 1 calls an
 * Android Java helper class, value 2 uses Chartboost interstitials at the "loading" location.
 * Setup must run first so nomeGameObject is set; ProximaRede moves on and Zerar goes back. OUYA
 * devices skip every ad call.
 */
using UnityEngine;
using ChartboostSDK;

public class AndroidAnuncios : MonoBehaviour {

	static bool setupOK;
	static bool setupChartboostOk;

	const int totalDeRedes = 2;
	/// <summary>
	/// Starts at 1 and ProximaRede caps it at totalDeRedes, so it only holds 1 or 2.
	/// </summary>
	static int indiceRedes = 1;
	
	const string AndroidUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	static string nomeGameObject ;
	
	static AndroidJavaClass classeAdmob;
	
	public static bool SetupOK(){
		return (setupOK || setupChartboostOk);
	}
	
	/// <summary>
	/// Creates the Java class proxy on first use and reuses it afterwards.
	/// </summary>
	static AndroidJavaClass ClasseAndroid(){
		if (classeAdmob == null) 
			classeAdmob = new AndroidJavaClass("com.RenraniaInteractive.UnityGooglePlayGamesPlugin.AdmobInterstitialHelper");
		return classeAdmob;
	}
	
	public static void Setup(string _nomeGameObject){
		if (GameInfo.GetTipoAndroid () != TipoAndroid.OUYA) {
			nomeGameObject = _nomeGameObject;
			
			SetupComReserva ();
		}
	}
	
	static void SetupComReserva(){
		// Both flags are static, so each step runs once per process; later Setup calls only
		// replace nomeGameObject.
		if (!setupOK){
			ClasseAndroid ().CallStatic ( "Setup" , nomeGameObject , AndroidUnitId , false ); 
			setupOK = true;
		}
		if (!setupChartboostOk){
			setupChartboostOk=true;
		}
	}
	
	public static void CriarBanner(){
		if (GameInfo.GetTipoAndroid () != TipoAndroid.OUYA) {
			if (indiceRedes==totalDeRedes){
				// With an interstitial cached, the named object gets a TemBanner message;
				// otherwise a cache request is made and nothing is reported yet.
				if ( Chartboost.hasInterstitial(CBLocation.locationFromName("loading")))
					GameObject.Find (nomeGameObject).SendMessage("TemBanner","ok");
				else
					Chartboost.cacheInterstitial(CBLocation.locationFromName("loading"));
			}else{
				if (indiceRedes==1)
					ClasseAndroid ().CallStatic ("CarregarBanner");
			}
		}
	}
	
	public static void MostrarBanner (){
		if (GameInfo.GetTipoAndroid () != TipoAndroid.OUYA) {
			if (indiceRedes==totalDeRedes){
				Chartboost.showInterstitial(CBLocation.locationFromName("loading"));
			}else{
				if (indiceRedes==1)
					ClasseAndroid ().CallStatic ("MostrarBanner");
			}
		}
	}
	
	public static bool TemOutraRede(){
		return (indiceRedes < totalDeRedes); 
	}
	
	public static void Zerar(){
		indiceRedes = 1;
	}
	
	public static void ProximaRede(){
		if (indiceRedes<totalDeRedes) 
			indiceRedes++;
	}
}

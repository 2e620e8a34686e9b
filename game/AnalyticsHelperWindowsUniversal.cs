/*
 * Holds analytics entry points on a component that destroys itself in Awake; each entry point
 * first checks a setup flag.
 */
using UnityEngine;

public class AnalyticsHelperWindowsUniversal : MonoBehaviour {
	private bool setupOk = false;


	void Awake()
	{
		Destroy(this);
	}


	public void AHWUSetup(){
		if (setupOk == true) {
			return;
		}
	}

	public void AHWUSendScreenView(string nomeDaTela){
		if (setupOk == true) {

		} 
	}
	
	public void AHWUSendEvent(string[] infos){
		if (setupOk == true) {

		}
	}
}

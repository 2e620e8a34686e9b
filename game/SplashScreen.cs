/*
 * Shows two logos for two seconds each, then either loads the "Jogo" scene or, on OUYA Android
 * with no saved "ajusteTela" preference, enters a screen-adjust mode. In that mode Update changes
 * vlAjusteTela from vertical input, OnGUI draws the adjust texture centred at that scale, and Jump
 * saves the value and loads "Jogo".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SplashScreen : MonoBehaviour {
	public GameObject logoRenrania;
	public GameObject logoQualario;
	public GameObject msg;
	public GameObject msgAjuste;

	private Texture2D figuraAjusteTela;
	private GUIStyle estiloAjusteTela;
	private bool ajustarTela;
	/// <summary>
	/// Scale for the adjust overlay; 1 fills the screen.
	/// </summary>
	private float vlAjusteTela = 1f;

	public virtual void Awake() {
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = -1;
	}
	
	public virtual IEnumerator Start() {
		AnalyticsHelper.Setup();
		yield return new WaitForSeconds(2);
		logoRenrania.SetActive(false);
		logoQualario.SetActive(true);
		yield return new WaitForSeconds(2);
		logoQualario.SetActive(false);
		// Once "ajusteTela" is saved, later launches skip adjustment and load directly.
		if ((Application.platform == RuntimePlatform.Android) && (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA) && (!PlayerPrefs.HasKey("ajusteTela"))) {
			ConfigurarTela();
		}
		else {
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
				msg.SetActive(true);
				yield return new WaitForSeconds(2);
				msg.SetActive(false);
			}
			Application.LoadLevel("Jogo");
		}
	}

	public virtual void ConfigurarTela() {
		figuraAjusteTela = Resources.Load("GUI/ajuste_de_tela") as Texture2D;
		estiloAjusteTela = new GUIStyle();
		estiloAjusteTela.normal.background = figuraAjusteTela;
		ajustarTela = true;
		msgAjuste.SetActive(true);
	}

	public virtual void OnGUI() {
		if (ajustarTela) {
			float width = Screen.width * vlAjusteTela;
			float height = Screen.height * vlAjusteTela;
			Vector3 translate = Vector3.zero;
			translate.x = (Screen.width - width) / 2;
			translate.y = (Screen.height - height) / 2;
			// Scales the GUI about the screen centre: at 0.9 on 1920 wide, width is 1728 and x
			// offset 96.
			GUI.matrix = Matrix4x4.TRS (translate, Quaternion.identity, 
				new Vector3(width / Screen.width, height / Screen.height, 1));
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, estiloAjusteTela);
		}
	}

	public virtual void Update() {
		if (ajustarTela) {
			if (Input.GetButton("Vertical")) AjustarTela(Input.GetAxis("Vertical"));
			if (Input.GetButtonDown("Jump")) StartCoroutine(SalvarAjusteTela());
		}
	}

	public virtual void AjustarTela(float vl) {
		int mult = 0;
		if (vl > 0) mult = 1;
		else if (vl < 0) mult = -1;
		else return;
		// Only the axis sign is used, so holding input moves the scale 0.1 per second regardless
		// of frame rate.
		vlAjusteTela += 0.1f * Time.deltaTime * mult;
		GUIRects.GetInstance().AtualizarMatriz(vlAjusteTela);
	}

	public virtual IEnumerator SalvarAjusteTela() {
		// Cleared first so Update starts no second save during the one-frame wait.
		ajustarTela = false;
		PlayerPrefs.SetFloat("ajusteTela", vlAjusteTela);
		yield return null;
		Application.LoadLevel("Jogo");
	}
}

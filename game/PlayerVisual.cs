/// <summary>
/// Dresses the player model in the saved cosmetic parts. Awake stores the latest instance for
/// GetInstance, and Start calls CarregarVisual. CarregarVisual removes previously spawned hat and
/// glasses, then goes through hats, clothing and glasses in turn. For each, it loads every asset in
/// the matching Resources folder and picks prefabs whose VisualDoQualario code equals the active
/// code from PlayerInfo. Hats and glasses are spawned as children of the head at the prefab's local
/// offset and rotation, while clothing only swaps the mesh material. Desativar and Ativar hide and
/// restore the spawned parts.
/// </summary>
[System.Serializable]
public class PlayerVisual : UnityEngine.MonoBehaviour
{
	[System.NonSerialized()]
	private static PlayerVisual instancia;
	
	public UnityEngine.Transform cabeca;
	
	private UnityEngine.GameObject cobertura;
	
	private UnityEngine.GameObject oculos;
	
	public UnityEngine.SkinnedMeshRenderer mesh;
	
	public static PlayerVisual GetInstance()
	{
		return instancia;
	}
	
	public virtual void Awake()
	{
		// Each Awake overwrites the static instance, so GetInstance returns the most recently
		// awakened one.
		instancia = this;
	}
	
	public virtual void Start()
	{
		CarregarVisual();
	}
	
	public virtual void CarregarVisual()
	{
		if ((cobertura != null))
		{
			Destroy(cobertura);
		}
		if ((oculos != null))
		{
			Destroy(oculos);
		}
		string codigoCobertura = PlayerInfo.GetPlayerInfo().GetVisualAtivo(TipoDeParteQualario.COBERTURA);
		UnityEngine.Object[] recursos = UnityEngine.Resources.LoadAll("PartesQualario/Coberturas");
		UnityEngine.GameObject objeto = null;
		VisualDoQualario script = null;
		// Each matching prefab is instantiated; cobertura keeps the last one.
		foreach (object o in recursos)
		{
			if (o.GetType() == typeof(UnityEngine.GameObject))
			{
				objeto = ((UnityEngine.GameObject)(o));
				script = ((VisualDoQualario)(objeto.GetComponent(typeof(VisualDoQualario))));
				if (script && script.codigo == codigoCobertura)
				{
					// Spawned at the head's world pose, then parented, and its local position and
					// rotation are replaced by the prefab's stored values.
					cobertura = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)script.gameObject), cabeca.position, cabeca.rotation)));
					cobertura.transform.parent = cabeca;
					cobertura.transform.localPosition = script.posicao;
					UnityEngine.Quaternion rotacaoLocal = cobertura.transform.localRotation;
					rotacaoLocal.eulerAngles = script.rotacao;
					cobertura.transform.localRotation = rotacaoLocal;
				}
			}
		}
		string codigoRoupa = PlayerInfo.GetPlayerInfo().GetVisualAtivo(TipoDeParteQualario.ROUPA);
		recursos = UnityEngine.Resources.LoadAll("PartesQualario/Roupas");
		foreach (object o in recursos)
		{
			if (o.GetType() == typeof(UnityEngine.GameObject))
			{
				objeto = ((UnityEngine.GameObject)(o));
				script = ((VisualDoQualario)(objeto.GetComponent(typeof(VisualDoQualario))));
				if (script && script.codigo == codigoRoupa)
				{
					// Clothing spawns nothing: the mesh takes the prefab renderer's shared
					// material.
					mesh.sharedMaterial = script.gameObject.GetComponent<UnityEngine.Renderer>().sharedMaterial;
				}
			}
		}
		string codigoOculos = PlayerInfo.GetPlayerInfo().GetVisualAtivo(TipoDeParteQualario.OCULOS);
		recursos = UnityEngine.Resources.LoadAll("PartesQualario/Oculos");
		foreach (object o in recursos)
		{
			if (o.GetType() == typeof(UnityEngine.GameObject))
			{
				objeto = ((UnityEngine.GameObject)(o));
				script = ((VisualDoQualario)(objeto.GetComponent(typeof(VisualDoQualario))));
				if (script && script.codigo == codigoOculos)
				{
					oculos = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)script.gameObject), cabeca.position, cabeca.rotation)));
					oculos.transform.parent = cabeca;
					oculos.transform.localPosition = script.posicao;
					UnityEngine.Quaternion rotacaoOculos = oculos.transform.localRotation;
					rotacaoOculos.eulerAngles = script.rotacao;
					oculos.transform.localRotation = rotacaoOculos;
				}
			}
		}
		// Glasses visibility depends on the hat, so it is checked after both are loaded.
		VerificarSeOcultaOculos();
		recursos = null;
	}
	
	/// <summary>
	/// The hat's ocultarOculos flag hides or shows the glasses. No hat, no glasses, or a hat without
	/// VisualDoQualario leaves them as they are.
	/// </summary>
	public virtual void VerificarSeOcultaOculos()
	{
		VisualDoQualario scriptCobertura = null;
		if ((cobertura != null))
			scriptCobertura = ((VisualDoQualario)(cobertura.GetComponent(typeof(VisualDoQualario))));
		if ((scriptCobertura && (oculos != null)))
		{
			if (scriptCobertura.ocultarOculos)
			{
				oculos.SetActive(false);
			}
			else
			{
				oculos.SetActive(true);
			}
		}
	}
	
	public virtual void Desativar()
	{
		if ((cobertura != null))
		{
			cobertura.SetActive(false);
		}
		if ((oculos != null))
		{
			oculos.SetActive(false);
		}
	}
	
	public virtual void Ativar()
	{
		if ((cobertura != null))
		{
			cobertura.SetActive(true);
		}
		if ((oculos != null))
		{
			// Glasses come back only through VerificarSeOcultaOculos, so a hiding hat keeps them
			// hidden, and with no hat script they stay inactive.
			VerificarSeOcultaOculos();
		}
	}
	
	public virtual void Main()
	{
	}
}

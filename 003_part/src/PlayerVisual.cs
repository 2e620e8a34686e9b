using Boo.Lang.Runtime;
/// <summary>
/// Applies the hat, outfit and glasses chosen in PlayerInfo. The last instance to wake becomes the
/// one returned by GetInstance.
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
	
	public PlayerVisual()
	{
	}
	
	public static PlayerVisual GetInstance()
	{
		return instancia;
	}
	
	public virtual void Awake()
	{
		instancia = this;
	}
	
	public virtual void Start()
	{
		CarregarVisual();
	}
	
	/// <summary>
	/// Destroys any hat and glasses already built, so it can be called again to refresh the look.
	/// Every prefab whose code matches is instantiated; if several match, the field keeps only the
	/// last.
	/// </summary>
	public virtual void CarregarVisual()
	{
		if ((cobertura != null))
		{
			UnityEngine.Object.Destroy(cobertura);
		}
		if ((oculos != null))
		{
			UnityEngine.Object.Destroy(oculos);
		}
		string codigoCobertura = PlayerInfo.GetPlayerInfo().GetVisualAtivo(TipoDeParteQualario.COBERTURA);
		UnityEngine.Object[] listaCoberturas = UnityEngine.Resources.LoadAll("PartesQualario/Coberturas");
		object o = null;
		UnityEngine.GameObject objeto = null;
		VisualDoQualario script = null;
		System.Collections.IEnumerator enumeradorCoberturas = ((System.Collections.IEnumerable)(listaCoberturas)).GetEnumerator();
		while (enumeradorCoberturas.MoveNext())
		{
			o = enumeradorCoberturas.Current;
			// Non-GameObject assets in the folder are skipped.
			if ((RuntimeServices.EqualityOperator(o.GetType(), typeof(UnityEngine.GameObject)) == true))
			{
				objeto = ((UnityEngine.GameObject)(o));
				script = ((VisualDoQualario)(objeto.GetComponent(typeof(VisualDoQualario))));
				if ((script && (RuntimeServices.EqualityOperator(script.codigo, codigoCobertura) == true)))
				{
					// Parented to the head first, so the prefab's position and rotation are
					// applied relative to the head.
					cobertura = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)script.gameObject), cabeca.position, cabeca.rotation)));
					cobertura.transform.parent = cabeca;
					cobertura.transform.localPosition = script.posicao;
					UnityEngine.Vector3 euler = script.rotacao;
					UnityEngine.Quaternion rotacaoLocal = cobertura.transform.localRotation;
					rotacaoLocal.eulerAngles = euler;
					cobertura.transform.localRotation = rotacaoLocal;
				}
			}
		}
		string codigoRoupa = PlayerInfo.GetPlayerInfo().GetVisualAtivo(TipoDeParteQualario.ROUPA);
		listaCoberturas = UnityEngine.Resources.LoadAll("PartesQualario/Roupas");
		System.Collections.IEnumerator enumeradorRoupas = ((System.Collections.IEnumerable)(listaCoberturas)).GetEnumerator();
		while (enumeradorRoupas.MoveNext())
		{
			o = enumeradorRoupas.Current;
			if ((RuntimeServices.EqualityOperator(o.GetType(), typeof(UnityEngine.GameObject)) == true))
			{
				objeto = ((UnityEngine.GameObject)(o));
				script = ((VisualDoQualario)(objeto.GetComponent(typeof(VisualDoQualario))));
				if ((script && (RuntimeServices.EqualityOperator(script.codigo, codigoRoupa) == true)))
				{
					// The outfit is not instantiated. Only its shared material is copied onto the
					// character mesh.
					mesh.sharedMaterial = script.gameObject.GetComponent<UnityEngine.Renderer>().sharedMaterial;
				}
			}
		}
		string codigoOculos = PlayerInfo.GetPlayerInfo().GetVisualAtivo(TipoDeParteQualario.OCULOS);
		listaCoberturas = UnityEngine.Resources.LoadAll("PartesQualario/Oculos");
		System.Collections.IEnumerator enumeradorOculos = ((System.Collections.IEnumerable)(listaCoberturas)).GetEnumerator();
		while (enumeradorOculos.MoveNext())
		{
			o = enumeradorOculos.Current;
			if ((RuntimeServices.EqualityOperator(o.GetType(), typeof(UnityEngine.GameObject)) == true))
			{
				objeto = ((UnityEngine.GameObject)(o));
				script = ((VisualDoQualario)(objeto.GetComponent(typeof(VisualDoQualario))));
				if ((script && (RuntimeServices.EqualityOperator(script.codigo, codigoOculos) == true)))
				{
					oculos = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)script.gameObject), cabeca.position, cabeca.rotation)));
					oculos.transform.parent = cabeca;
					oculos.transform.localPosition = script.posicao;
					UnityEngine.Vector3 eulerOculos = script.rotacao;
					UnityEngine.Quaternion rotacaoOculos = oculos.transform.localRotation;
					rotacaoOculos.eulerAngles = eulerOculos;
					oculos.transform.localRotation = rotacaoOculos;
				}
			}
		}
		// Runs after both the hat and the glasses are built, because the hat decides whether the
		// glasses show.
		VerificarSeOcultaOculos();
		listaCoberturas = null;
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
			// The glasses are not simply reactivated, so the hat's choice to hide them is kept.
			VerificarSeOcultaOculos();
		}
	}
	
	public virtual void Main()
	{
	}
}

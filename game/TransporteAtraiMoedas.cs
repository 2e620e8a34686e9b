using UnityEngine;

[System.Serializable]
public class TransporteAtraiMoedas : AtrairMoedas {

	public override void Start () {
		Iniciar();
	}

	public override void Iniciar () {
		// alvo is the grandparent, so this object must sit two levels below the transport root.
		alvo = transform.parent.parent.gameObject;
		
		// adiciona um collider para poder atrair as moedas 
		SphereCollider sphereCollider = (SphereCollider)this.gameObject.AddComponent(typeof(SphereCollider));
		sphereCollider.isTrigger = true;
		sphereCollider.radius = 8;
		
		// aloca o tamanho para o array
		objetosAtraidos = new GameObject[100];
		indiceObjetos = 0;
		
		atrair = true;
	}

	/// <summary>
	/// The empty override replaces the base Update with no per-frame work.
	/// </summary>
	public override void Update () {}
}

/*
 * Inspector data for one wearable part: shop name, price, part type, code, placement and sharing
 * options.
 */
using UnityEngine;

[System.Serializable]
public class VisualDoQualario : MonoBehaviour
{

	public string nome;
	public int preco;
	public TipoDeParteQualario tipo;
	public string codigo;
	public Vector3 posicao, rotacao;
	public bool tweetavel;
	public string nomeTwitter;
	public bool ocultarOculos;
}

/*
 * Every static method and Main has an empty body, so calls to this class have no effect.
 */
using System;
using UnityEngine;

[Serializable]
public class WP8IAP : MonoBehaviour
{
	public static void Iniciar(object _nomeGameObject)
	{
	}

	public static void GetProdutosDisponiveis(string ids)
	{
	}

	public static void Comprar(string productId)
	{
	}

	public static void Consumir(string codigoDaCompra)
	{
	}

	public static void ResgatarCompras()
	{
	}

	public void Main()
	{
	}
}

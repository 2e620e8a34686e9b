/*
 * Each method is empty, as in WP8IAP, though Iniciar takes a string and GetProdutosDisponiveis
 * takes no arguments.
 */
using System;
using UnityEngine;

[Serializable]
public class WStoreIAP : MonoBehaviour
{
	public static void Iniciar(string _nomeGameObject)
	{
	}

	public static void GetProdutosDisponiveis()
	{
	}

	public static void Comprar(string productId)
	{
	}

	public static void Consumir(string codigoDoProduto)
	{
	}

	public static void ResgatarCompras()
	{
	}

	public void Main()
	{
	}
}

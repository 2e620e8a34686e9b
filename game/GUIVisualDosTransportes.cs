/*
 * Supplies the localized name and description of each transport, keyed by EnumTextosTransportes
 * and looked up by code strings such as "T05". Awake allocates two parallel arrays sized by
 * CONTAGEM, and OnEnable fills them for the current language, with English as the fallback.
 * GetNome and GetDescricao parse the code, read the matching slot and return it lowercased. The
 * language is read only on enable, so a change shows after the component is re-enabled.
 */
using UnityEngine;
using System;

/// <summary>
/// T01 to T10 map to indices 0 to 9, and CONTAGEM, 10, gives the array length, so it must stay
/// last.
/// </summary>
public enum EnumTextosTransportes
{
	T01,
	T02,
	T03,
	T04,
	T05,
	T06,
	T07,
	T08,
	T09,
	T10,
	
	CONTAGEM
}

[System.Serializable]
public class TextosTransportes : MonoBehaviour {
	
	/// <summary>
	/// A transport's name and description share the same index.
	/// </summary>
	string[] arrayDeNomes;
	string[] arrayDeDescricoes;
	
	/// <summary>
	/// Unity calls Awake before OnEnable, so both arrays exist before ConsomeTextos writes into
	/// them.
	/// </summary>
	public void Awake()
	{
		arrayDeNomes = new string[(int)EnumTextosTransportes.CONTAGEM];
		arrayDeDescricoes = new string[(int)EnumTextosTransportes.CONTAGEM];
	}
	
	public void OnEnable ()
	{
		// The language is read fresh on each enable, with an unset option treated as English.
		Idioma idiomaAtivo = Opcoes.GetOpcoes().GetIdioma();
		
		if (idiomaAtivo == Idioma.INDEFINIDO)
			idiomaAtivo = Idioma.ENGLISH;
		
		ConsomeTextos(idiomaAtivo);
	}
	
	public string GetNome( string cod )
	{
		// Example: "T05" parses to index 4, which holds "Armoured Camel" in English and is
		// returned as "armoured camel".
		string nome = arrayDeNomes[(int)ConverteStringParaEnum(cod)].ToLower();
		
		// The "n/a" branch is taken only for an empty stored string.
		if (nome == string.Empty)
			return "n/a";
		else
			return nome;
	}
	
	public string GetDescricao( string cod )
	{
		// Lowercasing applies to the whole description, so "The Dragon has a strong armor..."
		// comes back as "the dragon has a strong armor...".
		string descricao = arrayDeDescricoes[(int)ConverteStringParaEnum(cod)].ToLower();
		
		if (descricao == string.Empty)
			return "n/a";
		else
			return descricao;
	}
	
	public EnumTextosTransportes ConverteStringParaEnum( string txt)
	{
		// Enum.Parse matches member names case-sensitively, throws ArgumentException on an unknown
		// name, and also accepts numeric strings.
		return (EnumTextosTransportes)Enum.Parse(typeof(EnumTextosTransportes), txt);
	}
	
	public void ConsomeTextos( Idioma idioma )
	{
		
		// Both branches fill all ten names and all ten descriptions, and any other language writes
		// nothing, so earlier texts stay.
		if (idioma == Idioma.PORTUGUESE)
		{
			arrayDeNomes[(int)EnumTextosTransportes.T01] = "Camelo";
			arrayDeDescricoes[(int)EnumTextosTransportes.T01] = "Um incrível Camelo com pulo duplo";
			
			arrayDeNomes[(int)EnumTextosTransportes.T02] = "Tapete voador";
			arrayDeDescricoes[(int)EnumTextosTransportes.T02] = "Um tapete encantado que pode voar";
			
			arrayDeNomes[(int)EnumTextosTransportes.T03] = "Nuvem mágica";
			arrayDeDescricoes[(int)EnumTextosTransportes.T03] = "Uma nuvem bonitinha que brilha, voa e parece uma pipoca doce";
			
			arrayDeNomes[(int)EnumTextosTransportes.T04] = "Kibe tunado";
			arrayDeDescricoes[(int)EnumTextosTransportes.T04] = "Um Kibe super tunado e motor envenenado";
			
			arrayDeNomes[(int)EnumTextosTransportes.T05] = "Camelo blindado";
			arrayDeDescricoes[(int)EnumTextosTransportes.T05] = "Um Camelo irado com armadura e que pode ser equipado";
			
			arrayDeNomes[(int)EnumTextosTransportes.T06] = "Esfiha voadora";
			arrayDeDescricoes[(int)EnumTextosTransportes.T06] = "Uma esfiha abastecida com ketchup";
			
			arrayDeNomes[(int)EnumTextosTransportes.T07] = "Skate voador";
			arrayDeDescricoes[(int)EnumTextosTransportes.T07] = "Um skate que veio do futuro";
			
			arrayDeNomes[(int)EnumTextosTransportes.T08] = "Camelo Zumbi";
			arrayDeDescricoes[(int)EnumTextosTransportes.T08] = "Um camelo da terra do caroço que tem mais resistência que o normal";
			
			arrayDeNomes[(int)EnumTextosTransportes.T09] = "Nave dos Mamilos";
			arrayDeDescricoes[(int)EnumTextosTransportes.T09] = "A Nave dos Mamilos possui defesa e pode destruir obstáculos";
			
			arrayDeNomes[(int)EnumTextosTransportes.T10] = "Dragão";
			arrayDeDescricoes[(int)EnumTextosTransportes.T10] = "O Dragão possui uma couraça forte e cospe bolas de fogo.";
		}
		if (idioma == Idioma.ENGLISH)
		{
			arrayDeNomes[(int)EnumTextosTransportes.T01] = "Camel";
			arrayDeDescricoes[(int)EnumTextosTransportes.T01] = "A camel with an amazing double jump";
			
			arrayDeNomes[(int)EnumTextosTransportes.T02] = "Flying carpet";
			arrayDeDescricoes[(int)EnumTextosTransportes.T02] = "An enchanted carpet that can fly";
			
			arrayDeNomes[(int)EnumTextosTransportes.T03] = "Magic cloud";
			arrayDeDescricoes[(int)EnumTextosTransportes.T03] = "A cute little shining cloud. It flies high and looks like a popcorn";
			
			arrayDeNomes[(int)EnumTextosTransportes.T04] = "Tuned kibe";
			arrayDeDescricoes[(int)EnumTextosTransportes.T04] = "A motorized marvelous meat food";
			
			arrayDeNomes[(int)EnumTextosTransportes.T05] = "Armoured Camel";
			arrayDeDescricoes[(int)EnumTextosTransportes.T05] = "An amazing armoured Camel that you can equip with things";
			
			arrayDeNomes[(int)EnumTextosTransportes.T06] = "Flying esfiha";
			arrayDeDescricoes[(int)EnumTextosTransportes.T06] = "A ketchup powered esfiha";

			arrayDeNomes[(int)EnumTextosTransportes.T07] = "Floating board";
			arrayDeDescricoes[(int)EnumTextosTransportes.T07] = "An awesome floating futuristic board";
			
			arrayDeNomes[(int)EnumTextosTransportes.T08] = "Zombie Camel";
			arrayDeDescricoes[(int)EnumTextosTransportes.T08] = "A camel from the underworld. It has better resistance than the normal one";
			
			arrayDeNomes[(int)EnumTextosTransportes.T09] = "Mamilos Invader";
			arrayDeDescricoes[(int)EnumTextosTransportes.T09] = "The Mamilos Invader spaceship has defense shield and it can attack obstacles";
			
			arrayDeNomes[(int)EnumTextosTransportes.T10] = "Dragon";
			arrayDeDescricoes[(int)EnumTextosTransportes.T10] = "The Dragon has a strong armor and spits fireballs";
		}
	}
}

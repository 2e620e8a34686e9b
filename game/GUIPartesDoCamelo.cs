/*
 * Keeps the display names of the armoured camel's specials, weapons and armors in one array
 * indexed by CodigosPartes and looks them up from code strings. Awake allocates the array, and
 * OnEnable fills it for the current language, using English when none is set. Because the language
 * is read only on enable, a change shows after the component is re-enabled. GetNome parses the
 * string into the enum, reads that slot and returns it lowercased.
 */
using UnityEngine;
using System;

// Any codes must be in the same order of the names in the array.
// No code can be left outside the codes specified.
public enum CodigosPartes
{
	//especiais
	EC000,
	EC001,
	EC002,
	EC003,
	EC004,
	//armas
	AC000,
	AC001,
	AC002,
	AC003,
	AC004,
	//armaduras
	ARC000,
	ARC001,
	ARC002,
	ARC003,
	ARC004,
	ARC005,
	ARC006,
	ARC007,
	ARC008,
	ARC009,
	ARC010,
	ARC011,
	ARC012,
	//armas
	AC005,
	AC006,
	
	/// <summary>
	/// CONTAGEM must stay last, because its value, 25, is used as the array length, one more than
	/// the highest part index.
	/// </summary>
	CONTAGEM	
}


[System.Serializable]
public class TextosPartesCamelo : MonoBehaviour {
	
	/// <summary>
	/// Holds one name per CodigosPartes value below CONTAGEM; slots that are never written stay
	/// null.
	/// </summary>
	string[] arrayDeNomes;
	
	/// <summary>
	/// Unity calls Awake before OnEnable, so the array exists before the first fill.
	/// </summary>
	public void Awake() 
	{
		arrayDeNomes = new string[(int)CodigosPartes.CONTAGEM];
	}
	
	/// <summary>
	/// Rereads the language option on each enable; unlike TextosDicas, lookups do not check it
	/// again.
	/// </summary>
	public void OnEnable ()
	{
		Idioma idiomaAtivo = Opcoes.GetOpcoes().GetIdioma();
		
		if (idiomaAtivo == Idioma.INDEFINIDO)
			idiomaAtivo = Idioma.ENGLISH;
		
		ConsomeTextos(idiomaAtivo);
	}
	
	public string GetNome( string cod )
	{
		
		// Example: "ARC003" parses to index 13, whose English entry "Golden armor" is lowercased,
		// so "golden armor" is returned.
		string nome = arrayDeNomes[(int)ConverteStringParaEnum(cod)].ToLower();
		
		if (nome == string.Empty)
			return "n/a";
		else
			return nome;
	}
	
	public CodigosPartes ConverteStringParaEnum( string txt )
	{
		// Enum.Parse matches member names case-sensitively and throws ArgumentException for a name
		// that is not a member. It also accepts a numeric string such as "13".
		return (CodigosPartes)Enum.Parse(typeof(CodigosPartes), txt);
	}
	
	public void ConsomeTextos( Idioma idioma )
	{		
		// Each branch writes all 25 part slots, and for any other language the previously loaded
		// names stay.
		if (idioma == Idioma.PORTUGUESE)
		{
			//especiais
			arrayDeNomes[(int)CodigosPartes.EC000] = "Sem especial";
			arrayDeNomes[(int)CodigosPartes.EC001] = "Atrair moedas";
			arrayDeNomes[(int)CodigosPartes.EC002] = "Regeneração lenta";
			arrayDeNomes[(int)CodigosPartes.EC003] = "Regeneração média";
			arrayDeNomes[(int)CodigosPartes.EC004] = "Regeneração rápida";
			//armas
			arrayDeNomes[(int)CodigosPartes.AC000] = "Sem arma";
			arrayDeNomes[(int)CodigosPartes.AC001] = "Escopeta";
			arrayDeNomes[(int)CodigosPartes.AC002] = "Mini gun";
			arrayDeNomes[(int)CodigosPartes.AC003] = "Fúzil laser";
			arrayDeNomes[(int)CodigosPartes.AC004] = "Arma espacial";
			//armaduras
			arrayDeNomes[(int)CodigosPartes.ARC000] = "Armadura padrão";
			arrayDeNomes[(int)CodigosPartes.ARC001] = "Armadura de Pedra";
			arrayDeNomes[(int)CodigosPartes.ARC002] = "Armadura de Prata";
			arrayDeNomes[(int)CodigosPartes.ARC003] = "Armadura de Ouro";
			arrayDeNomes[(int)CodigosPartes.ARC004] = "Armadura de Diamante";
			arrayDeNomes[(int)CodigosPartes.ARC005] = "Armadura de Bronze";
			arrayDeNomes[(int)CodigosPartes.ARC006] = "Armadura de Adamantium";
			arrayDeNomes[(int)CodigosPartes.ARC007] = "Armadura de Madeira";
			arrayDeNomes[(int)CodigosPartes.ARC008] = "Armadura de Camuflada";
			arrayDeNomes[(int)CodigosPartes.ARC009] = "Armadura da Lua";
			arrayDeNomes[(int)CodigosPartes.ARC010] = "Armadura de Vibranium";
			arrayDeNomes[(int)CodigosPartes.ARC011] = "Plástico Reforçado";
			arrayDeNomes[(int)CodigosPartes.ARC012] = "Armadura Obsidiana";
			//outras armas
			arrayDeNomes[(int)CodigosPartes.AC005] = "Besta";
			arrayDeNomes[(int)CodigosPartes.AC006] = "Lança Foguetes";
		}
		if (idioma == Idioma.ENGLISH)
		{
			//especiais
			arrayDeNomes[(int)CodigosPartes.EC000] = "No special";
			arrayDeNomes[(int)CodigosPartes.EC001] = "Attract coins";
			arrayDeNomes[(int)CodigosPartes.EC002] = "Slow regeneration";
			arrayDeNomes[(int)CodigosPartes.EC003] = "Medium regeneration";
			arrayDeNomes[(int)CodigosPartes.EC004] = "Fast regeneration";
			//armas
			arrayDeNomes[(int)CodigosPartes.AC000] = "No weapon";
			arrayDeNomes[(int)CodigosPartes.AC001] = "Shotgun";
			arrayDeNomes[(int)CodigosPartes.AC002] = "Mini gun";
			arrayDeNomes[(int)CodigosPartes.AC003] = "Laser rifle";
			arrayDeNomes[(int)CodigosPartes.AC004] = "Space gun";
			//armaduras
			arrayDeNomes[(int)CodigosPartes.ARC000] = "Default armor";
			arrayDeNomes[(int)CodigosPartes.ARC001] = "Stone armor";
			arrayDeNomes[(int)CodigosPartes.ARC002] = "Silver armor";
			arrayDeNomes[(int)CodigosPartes.ARC003] = "Golden armor";
			arrayDeNomes[(int)CodigosPartes.ARC004] = "Diamond armor";
			arrayDeNomes[(int)CodigosPartes.ARC005] = "Bronze armor";
			arrayDeNomes[(int)CodigosPartes.ARC006] = "Adamantium armor";
			arrayDeNomes[(int)CodigosPartes.ARC007] = "Wooden armor";
			arrayDeNomes[(int)CodigosPartes.ARC008] = "Camouflaged armor";
			arrayDeNomes[(int)CodigosPartes.ARC009] = "Moon armor";
			arrayDeNomes[(int)CodigosPartes.ARC010] = "Vibranium armor";
			arrayDeNomes[(int)CodigosPartes.ARC011] = "Reinforced Plastic";
			arrayDeNomes[(int)CodigosPartes.ARC012] = "Obsidian Armor";
			//outras armas
			arrayDeNomes[(int)CodigosPartes.AC005] = "Crossbow";
			arrayDeNomes[(int)CodigosPartes.AC006] = "Rocket Launcher";
		}
	}
}

/*
 * Holds the display name of each accessory for the active language and looks names up by a text
 * code. Awake sizes a string array from CodigosAcessorios.CONTAGEM, OnEnable reads the language
 * from Opcoes and has ConsomeTextos write the names into that array, and GetNome turns a code
 * string into a CodigosAcessorios value whose integer is the array index. Unity runs Awake before
 * OnEnable on the same component, so the array exists before it is filled. Calling ConsomeTextos
 * or GetNome before Awake meets a null array.
 */
using UnityEngine;

[System.Serializable]
public class TextosAcessorios : MonoBehaviour {
	#region Propriedades
	/// <summary>
	/// Indexed by the integer value of CodigosAcessorios. ConsomeTextos writes it and GetNome reads
	/// it. Slots start as null until a language block assigns them.
	/// </summary>
	private string[] arrayDeNomes;
	#endregion
	#region Métodos
	public void Awake () {
		// The 110 slots hold indices 0 to 109, which ConsomeTextos fills. Every CodigosAcessorios
		// value used as a code must lie in that range, or GetNome throws IndexOutOfRangeException.
		// Adding an accessory means adding its code and an entry in both language blocks
		// at the same index.
		arrayDeNomes = new string[(int)CodigosAcessorios.CONTAGEM];
	}

	/// <summary>
	/// Runs each time the component is enabled, not only once. Re-enabling it after the language in
	/// Opcoes changes reloads the names in the new language without rebuilding the array.
	/// </summary>
	public void OnEnable () {
		var idiomaAtivo = Opcoes.GetOpcoes().GetIdioma();
		// INDEFINIDO means no language has been chosen yet. English is used as the fallback so the
		// slots do not stay null.
		if(idiomaAtivo == Idioma.INDEFINIDO)
			idiomaAtivo = Idioma.ENGLISH;
		ConsomeTextos(idiomaAtivo);
	}
	
	/// <summary>
	/// The code is upper-cased before parsing, so only enum members whose names are all upper case
	/// can match. For example, cod "5" stays "5", Enum.Parse reads it as the value 5, and with
	/// English loaded the result is "Qualario's cap". A null cod throws NullReferenceException at
	/// ToUpper. A name that is not a member throws ArgumentException from Enum.Parse. A number
	/// outside the array's range, such as "-1", parses but then throws IndexOutOfRangeException.
	/// </summary>
	public string GetNome (string cod) {
		var nome = arrayDeNomes[(int)ConverteStringParaEnum(cod.ToUpper())];
		// Only an entry equal to the empty string becomes "n/a". A slot that no language block
		// assigned is null and is returned as null.
		return nome == string.Empty ? "n/a" : nome;
	}

	/// <summary>
	/// Returns null for every code; cod is not read.
	/// </summary>
	public string GetTweet (string cod) { return null; }

	/// <summary>
	/// This overload of Enum.Parse is case-sensitive. It also accepts a numeric string and returns
	/// that number cast to the enum, even when no member has that value.
	/// </summary>
	public CodigosAcessorios ConverteStringParaEnum (string txt) {
		return (CodigosAcessorios)System.Enum.Parse(typeof(CodigosAcessorios),txt);
	}
	
	/// <summary>
	/// Overwrites slots 0 to 109 in place, with one block per language. The two blocks are separate
	/// ifs, so at most one of them runs. Any other Idioma value matches neither block and leaves
	/// the array as it was, so the previous language's names remain, or nulls remain on the first
	/// call. Both blocks must assign the same indices, or switching language leaves stale names in
	/// slots that only one block covers.
	/// </summary>
	public void ConsomeTextos (Idioma idioma) {
		if(idioma == Idioma.PORTUGUESE) {
			arrayDeNomes[0] = "Boné";
			arrayDeNomes[1] = "Boné Vermelho";
			arrayDeNomes[2] = "Boné para frente";
			arrayDeNomes[3] = "Boné GameplayRJ";
			arrayDeNomes[4] = "Boné M";
			arrayDeNomes[5] = "Boné Qualario";
			arrayDeNomes[6] = "Boné La Fênix";
			arrayDeNomes[7] = "Gorro camuflado";
			arrayDeNomes[8] = "Cérebro";
			arrayDeNomes[9] = "Chapéu de Mago";
			arrayDeNomes[10] = "Máscara de gás";
			arrayDeNomes[11] = "Capacete Viking";
			arrayDeNomes[12] = "Capacete de soldado";
			arrayDeNomes[13] = "Chapéu de Cowboy";
			arrayDeNomes[14] = "Cartola";
			arrayDeNomes[15] = "Boné Galo Frito";
			arrayDeNomes[16] = "Boné Monark";
			arrayDeNomes[17] = "Boné Irmãos Piologo";
			arrayDeNomes[18] = "Chapéu de festa";
			arrayDeNomes[19] = "Máscara de gás medieval";
			arrayDeNomes[20] = "Camiseta branca";
			arrayDeNomes[21] = "Mussousurf";
			arrayDeNomes[22] = "Estampa de Camelo";
			arrayDeNomes[23] = "Mamilos Molengas";
			arrayDeNomes[24] = "Deixa de recalque";
			arrayDeNomes[25] = "GameplayRJ";
			arrayDeNomes[26] = "La Fênix";
			arrayDeNomes[27] = "Uniforme camuflado";
			arrayDeNomes[28] = "Em chamas";
			arrayDeNomes[29] = "Mussoustyle";
			arrayDeNomes[30] = "Mussoumango";
			arrayDeNomes[31] = "Bonde das Latifas";
			arrayDeNomes[32] = "Dos campeões";
			arrayDeNomes[33] = "Mussouart";
			arrayDeNomes[34] = "ChocolaTV";
			arrayDeNomes[35] = "Galo Frito";
			arrayDeNomes[36] = "Gaybol";
			arrayDeNomes[37] = "AssopraFitas";
			arrayDeNomes[38] = "Monark";
			arrayDeNomes[39] = "Irmãos Piologo";
			arrayDeNomes[40] = "Chapéu de Panamá";
			arrayDeNomes[41] = "Boina";
			arrayDeNomes[42] = "Chapéu de Cangaceiro";
			arrayDeNomes[43] = "Chapéu Dinossauro";
			arrayDeNomes[44] = "Máscara Bizarra";
			arrayDeNomes[45] = "Boné Canal Canalha";
			arrayDeNomes[46] = "Boné da Lugh";
			arrayDeNomes[47] = "Canal Canalha";
			arrayDeNomes[48] = "Aquipode";
			arrayDeNomes[49] = "Lugh Celtic Punk";
			arrayDeNomes[50] = "Mystery Guitarman";
			arrayDeNomes[51] = "Roupa Suja";
			arrayDeNomes[52] = "Bom rapaz";
			arrayDeNomes[53] = "Estilo Arnold";
			arrayDeNomes[54] = "Boné Muca Muriçoca";
			arrayDeNomes[55] = "Muca Muriçoca";
			arrayDeNomes[56] = "Estilo Noel";
			arrayDeNomes[57] = "Gorro do Papai Noel";
			arrayDeNomes[58] = "Tricórnio";
			arrayDeNomes[59] = "Zumbi";
			arrayDeNomes[60] = "Estilo Finn";
			arrayDeNomes[61] = "Cellbits";
			arrayDeNomes[62] = "Camisa Xadrez";
			arrayDeNomes[63] = "Estilo Steven";
			arrayDeNomes[64] = "Canarinho";
			arrayDeNomes[65] = "Capacete de astronauta";
			arrayDeNomes[66] = "Gorro tapa orelha";
			arrayDeNomes[67] = "Capacete de Baseball";
			arrayDeNomes[68] = "Futebol Americano";
			arrayDeNomes[69] = "Capacete de Mergulhador";
			arrayDeNomes[70] = "Gangue Qualario";
			arrayDeNomes[71] = "Óculos";
			arrayDeNomes[72] = "Óculos de lente azul";
			arrayDeNomes[73] = "Óculos de lente preta";
			arrayDeNomes[74] = "Óculos de lente verde";
			arrayDeNomes[75] = "Óculos de lente amarela";
			arrayDeNomes[76] = "Camiseta SirKazzio";
			arrayDeNomes[77] = "Boné SirKazzio";
			arrayDeNomes[78] = "Óculos de Sol";
			arrayDeNomes[79] = "Óculos reflexivos";
			arrayDeNomes[80] = "Óculos quebrado";
			arrayDeNomes[81] = "Óculos M2015";
			arrayDeNomes[82] = "Óculos de Grade";
			arrayDeNomes[83] = "Óculos Style";
			arrayDeNomes[84] = "Óculos Style Espelhado";
			arrayDeNomes[85] = "Óculos Cibernético";
			arrayDeNomes[86] = "Óculos com nariz e bigode";
			arrayDeNomes[87] = "Roupa Remendada";
			arrayDeNomes[88] = "Máscara de Carnaval";
			arrayDeNomes[89] = "Coroa";
			arrayDeNomes[90] = "Cabeça de Alien";
			arrayDeNomes[91] = "Touca da Gangue";
			arrayDeNomes[92] = "Boné de torcedor";
			arrayDeNomes[93] = "Camiseta Camelo";
			arrayDeNomes[94] = "37 Latifas";
			arrayDeNomes[95] = "Luba TV";
			arrayDeNomes[96] = "Night Vision";
			arrayDeNomes[97] = "Visor Militar";
			arrayDeNomes[98] = "Óculos de Coração";
			arrayDeNomes[99] = "Óculos Clássico";
			arrayDeNomes[100] = "Óculos 3D";
			arrayDeNomes[101] = "Óculos e tapa-olho";
			arrayDeNomes[102] = "Óculos Circular";
			arrayDeNomes[103] = "Óculos Radical";
			arrayDeNomes[104] = "Máscara de mergulho";
			arrayDeNomes[105] = "Óculos de RV";
			arrayDeNomes[106] = "Camiseta da Ossia";
			arrayDeNomes[107] = "Almanaque Cartoon";
			arrayDeNomes[108] = "Camiseta da Thata";
			arrayDeNomes[109] = "Bonde do Metaleiro";
		}
		// This is also the language OnEnable falls back to when none is set, so this block must
		// cover every index GetNome can be asked for.
		if(idioma == Idioma.ENGLISH) {
			arrayDeNomes[0] = "Cap";
			arrayDeNomes[1] = "Red cap";
			arrayDeNomes[2] = "Black cap";
			arrayDeNomes[3] = "GameplayRJ's cap";
			arrayDeNomes[4] = "M Cap";
			arrayDeNomes[5] = "Qualario's cap";
			arrayDeNomes[6] = "La Fenix's Cap";
			arrayDeNomes[7] = "Camouflaged uniform";
			arrayDeNomes[8] = "Brain";
			arrayDeNomes[9] = "Wizard hat";
			arrayDeNomes[10] = "Gas Mask";
			arrayDeNomes[11] = "Viking helmet";
			arrayDeNomes[12] = "Soldier helmet";
			arrayDeNomes[13] = "Cowboy hat";
			arrayDeNomes[14] = "Topper hat";
			arrayDeNomes[15] = "Galo Frito's cap";
			arrayDeNomes[16] = "Monark's cap";
			arrayDeNomes[17] = "Piologo brothers cap";
			arrayDeNomes[18] = "Party hat";
			arrayDeNomes[19] = "Medieval gas mask";
			arrayDeNomes[20] = "White T-shirt";
			arrayDeNomes[21] = "Mussousurf";
			arrayDeNomes[22] = "Camel print";
			arrayDeNomes[23] = "Mamilos Molengas";
			arrayDeNomes[24] = "Deixa de recalque";
			arrayDeNomes[25] = "GameplayRJ";
			arrayDeNomes[26] = "La Fenix";
			arrayDeNomes[27] = "Camouflaged";
			arrayDeNomes[28] = "On fire";
			arrayDeNomes[29] = "Mussoustyle";
			arrayDeNomes[30] = "Mussoumango";
			arrayDeNomes[31] = "Bonde das Latifas";
			arrayDeNomes[32] = "Champions";
			arrayDeNomes[33] = "Mussouart";
			arrayDeNomes[34] = "ChocolaTV";
			arrayDeNomes[35] = "Galo Frito";
			arrayDeNomes[36] = "Gaybol";
			arrayDeNomes[37] = "AssopraFitas";
			arrayDeNomes[38] = "Monark";
			arrayDeNomes[39] = "Piologo brothers";
			arrayDeNomes[40] = "Panamá Hat";
			arrayDeNomes[41] = "Beret";
			arrayDeNomes[42] = "Cangaceiro's hat";
			arrayDeNomes[43] = "Dinosaur Hat";
			arrayDeNomes[44] = "Bizarre Mask";
			arrayDeNomes[45] = "Canal Canalha's hat";
			arrayDeNomes[46] = "Lugh Celtic Punk's hat";
			arrayDeNomes[47] = "Canal Canalha";
			arrayDeNomes[48] = "Aquipode";
			arrayDeNomes[49] = "Lugh Celtic Punk";
			arrayDeNomes[50] = "Mystery Guitarman";
			arrayDeNomes[51] = "Dirty clothes";
			arrayDeNomes[52] = "Good boy";
			arrayDeNomes[53] = "Arnold Style";
			arrayDeNomes[54] = "Muca Muriçoca's cap";
			arrayDeNomes[55] = "Muca Muriçoca";
			arrayDeNomes[56] = "Santa's style";
			arrayDeNomes[57] = "Santa's hat";
			arrayDeNomes[58] = "Tricorne";
			arrayDeNomes[59] = "Zombie";
			arrayDeNomes[60] = "Finn's style";
			arrayDeNomes[61] = "Cellbits";
			arrayDeNomes[62] = "Plaid shirt";
			arrayDeNomes[63] = "Steven Fan";
			arrayDeNomes[64] = "Canarinho";
			arrayDeNomes[65] = "Astronaut helmet";
			arrayDeNomes[66] = "Ear flap cap";
			arrayDeNomes[67] = "Batting Helmet";
			arrayDeNomes[68] = "Football Helmet";
			arrayDeNomes[69] = "Diving Helmet";
			arrayDeNomes[70] = "Gangue Qualario";
			arrayDeNomes[71] = "Glasses";
			arrayDeNomes[72] = "Blue Lens Glasses";
			arrayDeNomes[73] = "Black Lens Glasses";
			arrayDeNomes[74] = "Green Lens Glasses";
			arrayDeNomes[75] = "Yellow Lens Glasses";
			arrayDeNomes[76] = "SirKazzio";
			arrayDeNomes[77] = "SirKazzio's cap";
			arrayDeNomes[78] = "Sunglasses";
			arrayDeNomes[79] = "Reflective Glasses";
			arrayDeNomes[80] = "Broken glasses";
			arrayDeNomes[81] = "M2015 Glasses";
			arrayDeNomes[82] = "Night glasses";
			arrayDeNomes[83] = "Style Sunglasses";
			arrayDeNomes[84] = "Style Reflective Sunglasses";
			arrayDeNomes[85] = "Cyber viewer";
			arrayDeNomes[86] = "Mustache Glasses";
			arrayDeNomes[87] = "Patched shirt";
			arrayDeNomes[88] = "Carnival Mask";
			arrayDeNomes[89] = "Crown";
			arrayDeNomes[90] = "Alien Mask";
			arrayDeNomes[91] = "Qualario's Cap";
			arrayDeNomes[92] = "Fan hat";
			arrayDeNomes[93] = "Camel T-Shirt";
			arrayDeNomes[94] = "37 Latifas";
			arrayDeNomes[95] = "Luba TV";
			arrayDeNomes[96] = "Night Vision";
			arrayDeNomes[97] = "Military Goggles";
			arrayDeNomes[98] = "Heart Glasses";
			arrayDeNomes[99] = "Classic Glasses";
			arrayDeNomes[100] = "3D Glasses";
			arrayDeNomes[101] = "Glasses and eyepatch";
			arrayDeNomes[102] = "Round Glasses";
			arrayDeNomes[103] = "Radical Goggles";
			arrayDeNomes[104] = "Dive mask";
			arrayDeNomes[105] = "VR Gloggles";
			arrayDeNomes[106] = "Ossia's T-shirt";
			arrayDeNomes[107] = "Almanaque Cartoon";
			arrayDeNomes[108] = "Thata's T-shirt";
			arrayDeNomes[109] = "Bonde do Metaleiro";
		}
	}
	#endregion
}

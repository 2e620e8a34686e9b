/*
 * Holds the localized title and body text of each in-game tip in two parallel arrays indexed by
 * CodigoDicas and filled by ConsomeTextos. Awake allocates the arrays and loads the language from
 * Opcoes, using English when none is set, so it must run before any lookup. On every call,
 * GetTitulo and GetTexto compare the loaded language with the current option, reload when they
 * differ, and then read the slot at the enum's integer value. Body texts also depend on the
 * platform: mobile or touch-capable players get touch wording or OUYA button wording, and all
 * others get keyboard wording.
 */
using UnityEngine;
using System;

/// <summary>
/// Each value is cast to int and used as the index into both arrays, so DI000 is slot 0 and DI014
/// is slot 14. No branch writes DI000, so lookups with it return "n/a".
/// </summary>
public enum CodigoDicas
{
	DI000,
	DI001,
	DI002,
	DI003,
	DI004,
	DI005,
	DI006,
	DI007,
	DI008,
	DI009,
	DI010,
	DI011,
	DI012,
	DI013,
	DI014
}


[System.Serializable]
public class TextosDicas : MonoBehaviour {

	/// <summary>
	/// A tip's title and body share the same index, and a slot that is never written stays null.
	/// </summary>
	string[] arrayDeTitulos;
	string[] arrayDeTextos;
	
	/// <summary>
	/// Language whose texts are currently in the arrays, checked against the option on each lookup
	/// to decide whether to reload.
	/// </summary>
	Idioma idiomaAtivo;
	
	/// <summary>
	/// The getters and ConsomeTextos need the arrays allocated here first. The arrays hold 34
	/// entries, more than the 15 tip codes, so every CodigoDicas index is in range.
	/// </summary>
	public void Awake()
	{
		arrayDeTitulos = new string[34];
		arrayDeTextos = new string[34];
		
		idiomaAtivo = Opcoes.GetOpcoes().GetIdioma();
		
		// An unset option falls back to English, so the arrays are filled from the start.
		if (idiomaAtivo == Idioma.INDEFINIDO)
			idiomaAtivo = Idioma.ENGLISH;
		
		ConsomeTextos(idiomaAtivo);
	}
	
	public string GetTitulo( CodigoDicas cod )
	{
		// Reloading here lets a language switch take effect on the next lookup without re-creating
		// the component. If the option reads INDEFINIDO, idiomaAtivo becomes INDEFINIDO and
		// ConsomeTextos writes nothing, so the texts loaded earlier stay.
		if (idiomaAtivo != Opcoes.GetOpcoes().GetIdioma())
		{
			idiomaAtivo = Opcoes.GetOpcoes().GetIdioma();
			ConsomeTextos(idiomaAtivo);
		}
		
		// Example: after an English load, GetTitulo(DI004) reads slot 4 and returns "Emeralds",
		// while GetTitulo(DI014) returns "n/a" because no branch writes a DI014 title.
		string titulo = arrayDeTitulos[(int)cod];
		
		// A missing or empty string maps to "n/a". Any other stored value is returned as it is.
		if (string.IsNullOrEmpty(titulo))
			return "n/a";
		else
			return titulo;
	}
	
	public string GetTexto( CodigoDicas cod )
	{
		// This is the same reload check as in GetTitulo, so whichever getter runs first after a
		// language change refreshes both arrays.
		if (idiomaAtivo != Opcoes.GetOpcoes().GetIdioma())
		{
			idiomaAtivo = Opcoes.GetOpcoes().GetIdioma();
			ConsomeTextos(idiomaAtivo);
		}

		// DI014 has a body text in both languages even though it has no title.
		string texto = arrayDeTextos[(int)cod];
		
		// An empty or unset body, such as DI000, comes back as "n/a"; any other text is returned
		// unchanged.
		if (string.IsNullOrEmpty(texto))
			return "n/a";
		else
			return texto;
	}
	
	/// <summary>
	/// Only PORTUGUESE and ENGLISH write anything, and any other value leaves the arrays as they
	/// were. Both branches fill exactly the same set of slots and nothing is cleared first, so
	/// switching between these two languages overwrites every entry from the previous one.
	/// </summary>
	public void ConsomeTextos( Idioma idioma )
	{		
		if (idioma == Idioma.PORTUGUESE)
		{			
			//camelos
			arrayDeTitulos[(int)CodigoDicas.DI001] = "Pulo";
			arrayDeTitulos[(int)CodigoDicas.DI002] = "Pulo alto";
			arrayDeTitulos[(int)CodigoDicas.DI006] = "Camelo";
			//carpetes
			arrayDeTitulos[(int)CodigoDicas.DI007] = "Tapete Voador";
			//nuvens
			arrayDeTitulos[(int)CodigoDicas.DI008] = "Nuvem mágica";
			//monstros
			arrayDeTitulos[(int)CodigoDicas.DI009] = "Kibe tunado";
			arrayDeTitulos[(int)CodigoDicas.DI011] = "Esfiha voadora";
			arrayDeTitulos[(int)CodigoDicas.DI012] = "Camelo Zumbi";
			// DI012 is the only body text that does not depend on the platform, so it is set next
			// to the titles.
			arrayDeTextos[(int)CodigoDicas.DI012] = "O Camelo Zumbi aguenta algumas pancadas antes de cair.";
			arrayDeTitulos[(int)CodigoDicas.DI013] = "Nave dos Mamilos";
			//outros
			if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) ||  GameInfo.TemTouchscreen())
			{
				
				// Within the touch branch, when GameInfo.GetTipoAndroid returns OUYA, the texts
				// name the { O } button instead of screen touches.
				if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
				{
					arrayDeTextos[(int)CodigoDicas.DI001] = "Aperte { O } para pular.";
					arrayDeTextos[(int)CodigoDicas.DI002] = "Segure { O } para pular mais alto.";
					arrayDeTextos[(int)CodigoDicas.DI006] = "Para pular com o Camelo aperte { O }. Um segundo pulo pode ser feito com o Camelo ainda no ar.";
					arrayDeTextos[(int)CodigoDicas.DI007] = "Aperte { O } e segure para fazer o tapete voar. Para descer basta soltar o botão.";
					arrayDeTextos[(int)CodigoDicas.DI008] = "Aperte { O } e segure para fazer a nuvem descer. Para subir basta soltar o botão.";
					arrayDeTextos[(int)CodigoDicas.DI009] = "O Kibe tunado pode empinar muito alto. Para empinar o kibe tunado aperte { O } e segure. Quanto mais tempo segurar mais alto o kibe vai.";
					arrayDeTextos[(int)CodigoDicas.DI011] = "A Esfiha voadora pode voar alto. Para subir aperte { O } e segure. Quanto mais tempo segurar mais alto a Esfiha sobe.";
					arrayDeTextos[(int)CodigoDicas.DI013] = "Aperte { O } e segure para fazer a Nave descer. Solte o botão para subir. A nave ataca automaticamente.";
					arrayDeTextos[(int)CodigoDicas.DI014] = "Aperte { O } e segure para fazer o Dragão descer. Solte o botão para subir. O dragão ataca automaticamente.";
				}
				else
				{
					arrayDeTextos[(int)CodigoDicas.DI001] = "Toque na tela para pular.";
					arrayDeTextos[(int)CodigoDicas.DI002] = "Segure o toque para pular mais alto.";
					arrayDeTextos[(int)CodigoDicas.DI006] = "Para pular com o Camelo toque na tela. Um segundo pulo pode ser feito com o Camelo ainda no ar.";
					arrayDeTextos[(int)CodigoDicas.DI007] = "Toque na tela e segure para fazer o tapete voar. Para descer basta soltar o toque da tela.";
					arrayDeTextos[(int)CodigoDicas.DI008] = "Toque na tela e segure para fazer a nuvem descer. Para subir basta soltar o toque.";
					arrayDeTextos[(int)CodigoDicas.DI009] = "O Kibe tunado pode empinar muito alto. Para empinar o kibe tunado basta tocar na tela e segurar. Quanto mais tempo segurar mais alto o kibe vai.";
					arrayDeTextos[(int)CodigoDicas.DI011] = "A Esfiha voadora pode voar alto. Para subir, toque na tela e segure. Quanto mais tempo segurar mais alto a Esfiha sobe.";
					arrayDeTextos[(int)CodigoDicas.DI013] = "Toque na tela e segure para fazer a Nave descer. Solte o toque para subir. A nave ataca automaticamente.";
					arrayDeTextos[(int)CodigoDicas.DI014] = "Toque na tela e segure para fazer o Dragão descer. Solte o toque para subir. O dragão ataca automaticamente.";
				}
			}
			else
			{
				// This keyboard wording, which names the space bar, is used for every player
				// outside the touch branch.
				arrayDeTextos[(int)CodigoDicas.DI001] = "Aperte ESPAÇO para pular.";
				arrayDeTextos[(int)CodigoDicas.DI002] = "Segure ESPAÇO para pular mais alto.";
				arrayDeTextos[(int)CodigoDicas.DI006] = "Para pular com o Camelo aperte ESPAÇO. Um segundo pulo pode ser feito com o Camelo ainda no ar.";
				arrayDeTextos[(int)CodigoDicas.DI007] = "Aperte ESPAÇO e segure para fazer o tapete voar. Para descer basta soltar a tecla.";
				arrayDeTextos[(int)CodigoDicas.DI008] = "Aperte ESPAÇO e segure para fazer a nuvem descer. Para subir basta soltar a tecla.";
				arrayDeTextos[(int)CodigoDicas.DI009] = "O Kibe tunado pode empinar muito alto. Para empinar o kibe tunado aperte ESPAÇO e segure. Quanto mais tempo segurar mais alto o kibe vai.";
				arrayDeTextos[(int)CodigoDicas.DI011] = "A Esfiha voadora pode voar alto. Para subir aperte ESPAÇO e segure. Quanto mais tempo segurar mais alto a Esfiha sobe.";
				arrayDeTextos[(int)CodigoDicas.DI013] = "Aperte ESPAÇO e segure para fazer a Nave descer. Solte para subir. A nave ataca automaticamente.";
				arrayDeTextos[(int)CodigoDicas.DI014] = "Aperte ESPAÇO e segure para fazer o Dragão descer. Solte para subir. O dragão ataca automaticamente.";
			}
			// Objectives, emeralds, item box and the armoured camel texts are platform independent
			// and are written after the platform choice in every case.
			arrayDeTitulos[(int)CodigoDicas.DI003] = "Objetivos";
			arrayDeTextos[(int)CodigoDicas.DI003] = "Salves as latifas, mas tenha cuidado com os obstáculos!";
			arrayDeTitulos[(int)CodigoDicas.DI004] = "Esmeraldas";
			arrayDeTextos[(int)CodigoDicas.DI004] = "As esmeraldas podem ser usadas para reviver o Qualario, caso você colida nos obstáculos.";
			arrayDeTitulos[(int)CodigoDicas.DI005] = "Caixa surpresa";
			arrayDeTextos[(int)CodigoDicas.DI005] = "Pegue a caixa surpresa para guiar um transporte.";
			//partes
			arrayDeTitulos[(int)CodigoDicas.DI010] = "Camelo Blindado";
			arrayDeTextos[(int)CodigoDicas.DI010] = "O Camelo Blindado pode ser personalizado. Você pode alterar a armadura, adicionar especiais e o melhor de tudo, colocar armas nele. As armas destroem os obstáculos que estiverem pela frente.";
		}
		// This is a separate if rather than an else if, but since PORTUGUESE and ENGLISH are
		// different values, at most one branch runs per call.
		if (idioma == Idioma.ENGLISH)
		{			
			//camelo
			arrayDeTitulos[(int)CodigoDicas.DI001] = "Jump";
			arrayDeTitulos[(int)CodigoDicas.DI002] = "High jump";
			arrayDeTitulos[(int)CodigoDicas.DI006] = "Camel";
			//carpetes
			arrayDeTitulos[(int)CodigoDicas.DI007] = "Flying carpet";
			//nuvens
			arrayDeTitulos[(int)CodigoDicas.DI008] = "Magic cloud";
			//monstros
			arrayDeTitulos[(int)CodigoDicas.DI009] = "Tuned kibe";
			arrayDeTitulos[(int)CodigoDicas.DI011] = "Flying esfiha";
			arrayDeTitulos[(int)CodigoDicas.DI012] = "Zombie Camel";
			arrayDeTextos[(int)CodigoDicas.DI012] = "The Zombie Camel resists to a few hits before you lose it.";
			arrayDeTitulos[(int)CodigoDicas.DI013] = "Mamilos Invader";
			//outros
			if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) ||  GameInfo.TemTouchscreen())
			{
				
				if (GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
				{
					arrayDeTextos[(int)CodigoDicas.DI001] = "Press { O } to Jump.";
					arrayDeTextos[(int)CodigoDicas.DI002] = "Hold { O } for a higher jump.";
					arrayDeTextos[(int)CodigoDicas.DI006] = "Press { O } to Jump with the Camel. A second jump can be done while in the air.";
					arrayDeTextos[(int)CodigoDicas.DI007] = "Press and hold { O } to fly with the carpet. Release the button to go down.";
					arrayDeTextos[(int)CodigoDicas.DI008] = "Press and hold { O } to dive with the cloud. Release the button to go up.";
					// DI009 and DI011 share one English text, while the Portuguese texts name each
					// transport.
					arrayDeTextos[(int)CodigoDicas.DI009] = "Press and hold { O } to go up. The longer you hold the higher it goes.";
					arrayDeTextos[(int)CodigoDicas.DI011] = "Press and hold { O } to go up. The longer you hold the higher it goes.";
					arrayDeTextos[(int)CodigoDicas.DI013] = "Press and hold { O } to move the ship down. Release the button to go up.";
					arrayDeTextos[(int)CodigoDicas.DI014] = "Press and hold { O } to move the Dragon down. Release the button to go up.";
				}
				else
				{
					arrayDeTextos[(int)CodigoDicas.DI001] = "Touch the screen to jump.";
					arrayDeTextos[(int)CodigoDicas.DI002] = "Touch and hold to go higher.";
					arrayDeTextos[(int)CodigoDicas.DI006] = "Touch the screen to jump with the Camel. A second jump can be done while in the air.";
					arrayDeTextos[(int)CodigoDicas.DI007] = "Touch the screen and hold to fly with the carpet. Release the touch to go down.";
					arrayDeTextos[(int)CodigoDicas.DI008] = "Touch the screen and hold to dive with the cloud. Release the touch to go up.";
					arrayDeTextos[(int)CodigoDicas.DI009] = "Touch the screen and hold to go up. The longer you hold the higher it goes.";
					arrayDeTextos[(int)CodigoDicas.DI011] = "Touch the screen and hold to go up. The longer you hold the higher it goes.";
					arrayDeTextos[(int)CodigoDicas.DI013] = "Touch the screen and hold to move the ship down. Release the touch to go up.";
					arrayDeTextos[(int)CodigoDicas.DI014] = "Touch the screen and hold to move the Dragon down. Release the touch to go up.";
				}
			}
			else
			{
				arrayDeTextos[(int)CodigoDicas.DI001] = "Press SPACE to jump.";
				arrayDeTextos[(int)CodigoDicas.DI002] = "Press and hold SPACE to jump higher.";
				arrayDeTextos[(int)CodigoDicas.DI006] = "Press SPACE to jump with the Camel. A second jump can be done while in the air.";
				arrayDeTextos[(int)CodigoDicas.DI007] = "Press and hold SPACE to fly with the carpet. Release the key to go down.";
				arrayDeTextos[(int)CodigoDicas.DI008] = "Press and hold SPACE to dive with the cloud. Release the key to go up.";
				arrayDeTextos[(int)CodigoDicas.DI009] = "Press and hold SPACE to go up. The longer you hold the higher it goes.";
				arrayDeTextos[(int)CodigoDicas.DI011] = "Press and hold SPACE to go up. The longer you hold the higher it goes.";
				arrayDeTextos[(int)CodigoDicas.DI013] = "Press and hold SPACE to move the ship down. Release the key to go up.";
				arrayDeTextos[(int)CodigoDicas.DI014] = "Press and hold SPACE to move the Dragon down. Release the key to go up.";
			}
			arrayDeTitulos[(int)CodigoDicas.DI003] = "Objectives";
			arrayDeTextos[(int)CodigoDicas.DI003] = "Save the latifas but do not collide with the obstacles!";
			arrayDeTitulos[(int)CodigoDicas.DI004] = "Emeralds";
			arrayDeTextos[(int)CodigoDicas.DI004] = "Use the emeralds to revive Qualario if you collide with an obstacle.";
			arrayDeTitulos[(int)CodigoDicas.DI005] = "Item box";
			arrayDeTextos[(int)CodigoDicas.DI005] = "Take the box to get a ride.";
			//partes
			arrayDeTitulos[(int)CodigoDicas.DI010] = "Armoured Camel";
			arrayDeTextos[(int)CodigoDicas.DI010] = "The Armoured Camel can be customized. You can change the armor, add special powers and equip it with a weapon. The weapons will help you destroying some obstacles.";
		}
	}
}

/*
 * Loads the achievement list from an XML resource, tracks which entries the player has earned and
 * unlocks new ones by comparing them with the player's stats. The XML asset and the parsed list
 * are static, so all instances share one list; ConsomeConquistas fills it once, and the getters
 * call it first. An earned achievement is recorded by appending its code to the
 * playerInfo.conquistas string, and checks are substring tests on that string.
 * SincronizarConquistas reconciles that string with a string of social ids and clears the list so
 * that it is rebuilt.
 */
using System;
using UnityEngine;
using System.Xml;
using System.IO;
using UnityScript.Lang;

[Serializable]
public class SistemaConquistas : MonoBehaviour {
	[NonSerialized]
	private static TextAsset xmlConquistas;
	
	[NonSerialized]
	private static Conquista[] conquistas;
	
	private UnityScript.Lang.Array conquistasArray;
	private PlayerInfo playerInfo;
	private TextosConquistas textosConquistas;
	
	public virtual void Awake() {
		if ( (xmlConquistas == null) ) {
			xmlConquistas = Resources.Load("XML/conquistas") as TextAsset;
		}
		playerInfo = PlayerInfo.GetPlayerInfo();
	}
	
	public virtual void OnEnable() {
		// The TextosConquistas component exists only between enable and disable, so
		// GetTextosConquistas returns a live component only in that span.
		textosConquistas = ((TextosConquistas)(gameObject.AddComponent(typeof(TextosConquistas))));
	}
	
	public virtual void OnDisable() {
		Destroy(gameObject.GetComponent(typeof(TextosConquistas)));
	}
	
	public virtual TextosConquistas GetTextosConquistas() {
		return textosConquistas;
	}
	
	public virtual void ConsomeConquistas() {
		// Once the list is cached it is not reparsed until SincronizarConquistas sets it to null.
		if ( (conquistas != null) ) return;
		if ( (xmlConquistas != null) ) {
			XmlTextReader xmlReader = new XmlTextReader(new StringReader(xmlConquistas.text));
			// A null XmlResolver keeps the reader from resolving external resources the XML refers
			// to.
			xmlReader.XmlResolver = null;
			conquistasArray = new UnityScript.Lang.Array();
			while (xmlReader.Read()) {
				if ( xmlReader.Name == "Conquista" ) {
					Conquista c = new Conquista();
					c.codigo = xmlReader.GetAttribute("codigo");
					c.valor = UnityScript.Lang.UnityBuiltins.parseInt(xmlReader.GetAttribute("valor"));
					c.premio = UnityScript.Lang.UnityBuiltins.parseInt(xmlReader.GetAttribute("premio"));
					c.tipo = xmlReader.GetAttribute("tipo");
					c.escondida = bool.Parse(xmlReader.GetAttribute("escondida"));
					c.img = (Texture2D)Resources.Load("GUI/Conquistas/" + xmlReader.GetAttribute("codigo"), typeof(Texture2D));
					// conquistada is taken from the saved string when the list is built.
					c.conquistada = VerificaSeConquistada(c.codigo);
					c.SetCodigoSocial(xmlReader.GetAttribute("gps_id"));
					conquistasArray.Push(c);
				}
			}
			conquistas = ((Conquista[])(conquistasArray.ToBuiltin(typeof(Conquista))));
		}
		else {
			print("lista de conquistas nao disponivel");
		}
	}
	
	static public bool VerificaSeConquistada(string codigo) {
		// True when the code appears anywhere in the saved string, which stores codes with no
		// separator between them.
		return PlayerInfo.GetPlayerInfo().conquistas != string.Empty && PlayerInfo.GetPlayerInfo().conquistas.Contains(codigo);
	}
	
	public virtual Conquista[] GetConquistas() {
		ConsomeConquistas();
		return conquistas;
	}
	
	public virtual Conquista[] ChecarSeConquistou() {
		UnityScript.Lang.Array conquistasConseguidas = new UnityScript.Lang.Array();
		ConsomeConquistas();
		// Each unearned entry is compared with the player value its tipo names. latifas_partida,
		// esmeraldas_partida, distancia_sem_reviver and latifas_seguidas pass when that value
		// reaches valor; the others pass only when it exceeds valor. For example, valor 1000 with
		// 1000 career coins does not unlock moedas_carreira.
		for ( int i = 0; i < conquistas.Length; i++ ) {
			if ( !conquistas[i].conquistada ) {
				if ( ( conquistas[i].tipo == "latifas_partida" && conquistas[i].valor <= playerInfo.latifas ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "moedas_carreira" && conquistas[i].valor < playerInfo.GetMoedasTotais() ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "moedas_partida" && conquistas[i].valor < playerInfo.GetMoedasColetadas() ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "distancia_partida" && conquistas[i].valor < playerInfo.distancia ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo =="distancia_carreira" && conquistas[i].valor < playerInfo.GetDistanciaTotal() ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "pontos_carreira" && conquistas[i].valor < playerInfo.GetPontosTotais() ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "esmeraldas_carreira" && conquistas[i].valor < playerInfo.GetEsmeraldasTotais() ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "esmeraldas_partida" && conquistas[i].valor <= playerInfo.GetEsmeraldasColetadas() ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "distancia_sem_reviver" && conquistas[i].valor <= playerInfo.distanciaSemReviver ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
				if ( ( conquistas[i].tipo == "latifas_seguidas" && conquistas[i].valor <= Latifa.GetLatifasSeguidas() ) ) {
					SalvaConquista(i);
					conquistasConseguidas.Push(conquistas[i]);
				}
			}
		}
		Conquista[] resultado;
		// When nothing new was earned the result is null, not an empty array.
		if ( conquistasConseguidas.length > 0 ) {
			resultado = (Conquista[])conquistasConseguidas.ToBuiltin(typeof(Conquista));
		}
		else {
			resultado = null;
		}
		return resultado;
	}
	
	public virtual void DesbloquearConquistas(string idSerializado) {
		ConsomeConquistas();
		for ( int i = 0; i < conquistas.Length; i++ ) {
			// Every entry whose social id appears in the string is marked earned and its code
			// appended; a single save follows the loop.
			if ( idSerializado.Contains(conquistas[i].GetCodigoSocial()) ) {
				conquistas[i].conquistada = true;
				playerInfo.conquistas = playerInfo.conquistas + conquistas[i].codigo;
			}
		}
		playerInfo.Salvar(true, false);
	}
	
	public virtual void SalvaConquista(int indice) {
		// Changes only the in-memory string and flag and, when the social option is on, the
		// platform unlock; saving happens elsewhere.
		playerInfo.conquistas = playerInfo.conquistas + conquistas[indice].codigo;
		conquistas[indice].conquistada = true;
		if ( Opcoes.GetOpcoes().GetSocial() ) {
			GoogleGames.DesbloquearConquista(conquistas[indice].GetCodigoSocial());
		}
	}
	
	static public void SincronizarConquistas(string conquistasString) {
		if ( (xmlConquistas == null) ) xmlConquistas = Resources.Load("XML/conquistas") as TextAsset;
		if ( (xmlConquistas != null) ) {
			XmlTextReader xmlReader = new XmlTextReader(new StringReader(xmlConquistas.text));
			xmlReader.XmlResolver = null;
			while (xmlReader.Read()) {
				if ( xmlReader.Name == "Conquista" ) {
					string codigoSocial = xmlReader.GetAttribute("gps_id");
					string codigo = xmlReader.GetAttribute("codigo");
					// An id present remotely adds the code locally, and a code earned locally but
					// absent remotely is unlocked through GoogleGames, so both sides end up
					// holding the union.
					if ( conquistasString.Contains(codigoSocial) ) {
						if ( !VerificaSeConquistada(codigo) ) PlayerInfo.GetPlayerInfo().conquistas = PlayerInfo.GetPlayerInfo().conquistas + codigo;
					}
					else if ( ( VerificaSeConquistada(codigo) && !conquistasString.Contains(codigoSocial) ) ) {
						GoogleGames.DesbloquearConquista(codigoSocial);
					}
				}
			}
		}
		// Clearing the list makes the next ConsomeConquistas reparse the XML, so conquistada
		// reflects the updated string.
		conquistas=null;
	}
	
	public virtual void Main() {
	}
	
}

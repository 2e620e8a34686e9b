using System;
using UnityEngine;
using System.Xml.Serialization;
using Stores;

#region Camelo
[System.Serializable]
public enum TipoDeParteCamelo {
	ARMA,			//0
	ARMADURA,		//1
	ESPECIAL		//2
}

[System.Serializable]
public enum TipoProduto {
	ESMERALDAS,		//0	
	MOEDAS,			//1
	ADS,			//2	
	DESBLOQUEAR_VISUAL,//3
	ACESSO_PREMIUM	//4
}
#endregion Camelo

#region Unity_Ads
/// <summary>
/// Saved data and other scripts use these values, and the trailing comments give each one's
/// integer. Inserting or reordering members shifts every later value, so add new ones only at the
/// end.
/// </summary>
[System.Serializable]
 public enum UnityAdsRewardedResult {
	INATIVO,		//0
	AGUARDANDO,		//1
	CONCLUIDO,		//2
	EVITADO,		//3
	FALHOU,			//4
	ASSISTINDO		//5
}
#endregion Unity_Ads

#region Cenário
[System.Serializable]
public enum TipoCenario {
	/// <summary>
	/// INDEFINIDO is 0, so a default or unset field reads as no scenery.
	/// </summary>
	INDEFINIDO,		//0
	VILAREJO,		//1
	DESERTO,		//2
	CONEXAO,		//3
	CAVERNA,		//4
	RUINAS,			//5
	MONTANHAS		//6
}
#endregion

#region Itens
[System.Serializable]
public enum TipoItem {
	/// <summary>
	/// INDEFINIDO is 0, so an unassigned item reads as undefined.
	/// </summary>
	INDEFINIDO,	//0
	MOEDA,		//1
	ESMERALDA,	//2
	LATIFA,		//3
	TRANSPORTE,	//4
	IMA			//5
}
#endregion Itens

#region Áudio
[System.Serializable]
public enum TocarSomAoCriar {
	NORMAL,		//0
	AT_POINT,	//1
	NAO_TOCAR	//2
}
#endregion Áudio

#region Android
[System.Serializable]
public enum TipoAndroid {
	GOOGLE_PLAY,	//0
	SAMSUNG_APPS,	//1
	OUYA,			//2
	NAO_ANDROID		//3
}
#endregion

#region Qualario
[System.Serializable]
public enum TipoDeParteQualario {
	/// <summary>
	/// NENHUMA is 0, so an empty costume slot is the default value.
	/// </summary>
	NENHUMA,	// 0
	COBERTURA,	// 1
	ROUPA,		// 2
	OCULOS,		// 3
	SAPATOS		// 4
}
#endregion

#region Idioma
/// <summary>
/// Saved by name. INDEFINIDO is 0, so an unset language reads as none and the texts fall back to
/// English.
/// </summary>
[System.Serializable]
public enum Idioma {
	INDEFINIDO,		//0
	PORTUGUESE,		//1
	ENGLISH			//2
}
#endregion Idioma

#region Push_Notifications
/// <summary>
/// NENHUM is 0, so the default value means no gift.
/// </summary>
[System.Serializable]
public enum TipoDeBrinde {
	NENHUM = 0,		//0
	ESMERALDA,		//1
	MOEDA			//2
}
#endregion Push_Notifications

#region Social
[System.Serializable]
public enum EstadoSincronizacao {
	NAO_SINCRONIZADO,			//0
	CONECTANDO,					//1
	SINCRONIZANDO_PLACARES,		//2
	SINCRONIZOU_PLACARES,		//3
	SINCRONIZANDO_CONQUISTAS,	//4
	SINCRONIZOU_CONQUISTAS,		//5
	SINCRONIZANDO_SAVE,			//6
	SINCRONIZADO				//7
}

/// <summary>
/// Indexes the 4-slot array of leaderboard codes in SocialHelper, so the values must stay 0 to 3.
/// </summary>
[System.Serializable]
public enum PlacaresSociais {
	MELHOR_PONTUACAO,	//0
	MELHOR_DISTANCIA,	//1
	PONTUACAO_TOTAL,	//2
	DISTANCIA_TOTAL		//3
}

/// <summary>
/// Only the type of a field in PlataformasSociais that nothing sets; NENHUMA is its default.
/// </summary>
[System.Serializable]
public enum AcaoSaveGame {
	NENHUMA		//0
}
#endregion Social

#region OUYA
[System.Serializable]
public enum BotoesOUYA {
	NENHUM,	//0
	O,		//1
	U,		//2
	Y,		//3
	A		//4
}
#endregion OUYA

#region Fim_De_Jogo
[System.Serializable]
public enum TelasFimDeJogo {
	PLACARES,			//0
	CONQUISTAS,			//1
	CAMELO_BLINDADO		//2
}
#endregion Fim_De_Jogo

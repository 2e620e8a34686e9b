/// <summary>
/// One member per achievement code of Resources/XML/conquistas.xml, in the order of the texts in
/// TextosConquistas.ConsomeTextos: each value is the index of that achievement's texts. The codes
/// are stored joined in PlayerInfo.conquistas and found there by substring, so no code may
/// contain another.
/// </summary>
[System.Serializable]
public enum EnumTextosConquistas
{
	CQ00,		// 0: moedas na partida
	CQ01,		// 1: moedas na partida
	CQ02,		// 2: moedas na partida
	CQ03,		// 3: moedas na carreira
	CQ04,		// 4: moedas na carreira
	CQ05,		// 5: moedas na carreira
	CQ06,		// 6: latifas na partida
	CQ07,		// 7: latifas na partida
	CQ08,		// 8: latifas na partida
	CQ09,		// 9: latifas na partida
	CQ10,		// 10: metros na partida
	CQ11,		// 11: metros na partida
	CQ12,		// 12: metros na partida
	CQ13,		// 13: metros na partida
	CQ14,		// 14: metros na carreira
	CQ15,		// 15: metros na carreira
	CQ16,		// 16: metros na carreira
	CQ17,		// 17: metros na carreira
	CQ18,		// 18: pontos na carreira
	CQ19,		// 19: pontos na carreira
	CQ20,		// 20: pontos na carreira
	CQ21,		// 21: pontos na carreira
	CQ22,		// 22: esmeraldas na carreira
	CQ23,		// 23: esmeraldas na carreira
	CQ24,		// 24: esmeraldas na carreira
	CQ25,		// 25: esmeraldas na partida
	CQ26,		// 26: esmeraldas na partida
	CQ27,		// 27: esmeraldas na partida
	CQ28,		// 28: metros sem reviver
	CQ29,		// 29: metros sem reviver
	CQ30,		// 30: metros sem reviver
	CQ31,		// 31: latifas seguidas
	CQ32,		// 32: latifas seguidas
	CQ33		// 33: latifas seguidas
}

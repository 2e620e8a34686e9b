using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class SocialTests
{
	readonly ITestOutputHelper o;
	public SocialTests(ITestOutputHelper o) { this.o = o; }

	static string Save(int mp, string idioma, bool social)
	{
		return "{\"pi\": {\"lt\":0,\"et\":0,\"mt\":0,\"pt\":10,\"dt\":10,\"mm\":0,\"ml\":0,\"me\":0,\"md\":50,\"mp\":" + mp + ",\"m\":100,\"e\":5,\"ta\":\"T01\",\"ca\":\"\",\"v\":\"1.4.3\",\"nv\":43,\"dr\":\"\"},"
			+ "\"tp\":{\"c\":\"T01\"},\"op\":{\"v\":true,\"a\":true,\"i\":\"" + idioma + "\",\"d\":true,\"m\":false,\"g\":" + (social ? "true" : "false") + "},"
			+ "\"cb\":{\"aa\":\"ARC000\",\"ad\":\"AC000\",\"ea\":\"EC000\",\"ap\":\"AC000\",\"au\":\"ARC000\",\"ep\":\"EC000\",\"n\":\"1\",\"e\":\"0\"},"
			+ "\"pp\":{\"av\":false,\"cp\":\"c000\",\"rp\":\"r000\",\"va\":\"c000r000oc000\",\"ra\":false,\"ig\":false,\"vop\":\"oc000\"}}";
	}

	void Dump()
	{
		foreach (var c in EngineHost.Controls) o.WriteLine(c.ToString());
		foreach (var e in EngineHost.Errors) o.WriteLine("ERR " + e);
	}

	[Fact]
	public void Probe()
	{
		Partida.Abrir(Save(100, "PORTUGUESE", false));
		EngineHost.Frame();
		Dump();
		GooglePlayManager.PreloadScore(SocialHelper.GetCodigoPlacar(PlacaresSociais.MELHOR_PONTUACAO), 5000);
		Partida.Clicar(Textos.GetInstance().GetTexto(TextosEnum.ENTRAR_GOOGLE));
		EngineHost.Frame();
		o.WriteLine("maxpontos " + PlayerInfo.GetPlayerInfo().GetMaxPontos() + " logado " + GoogleGames.Logado() + " trab " + GoogleGames.Trabalhando());
		Dump();
	}
}

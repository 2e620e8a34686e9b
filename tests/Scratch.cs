using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch
{
	readonly ITestOutputHelper o;
	public Scratch(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Trace()
	{
		EngineHost.Reset();
		EngineHost.PrefsPath = Path.GetTempFileName();
		typeof(PlayerInfo).GetField("playerInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Cenas.Registrar(); Cenas.RegistrarPrefabs();
		PlayerInfo.GetPlayerInfo().SetTransportePadrao(Transporte.GetTransportePorCodigo("T08"));
		EngineHost.LoadScene("Jogo"); EngineHost.Frame();
		MenuPrincipal.GetInstance().Jogar();
		GameObject j = GameObject.FindWithTag("Player");
		for (int i = 0; i < 60 * 6; i++)
		{
			EngineHost.Frame();
			if (i % 10 == 0)
			{
				var pc = j.GetComponent<PlayerStatus>().GetPlayerController();
				o.WriteLine(Time.time.ToString("0.00") + " " + j.transform.position + " v" + j.GetComponent<Rigidbody>().velocity + " " + pc.GetType().Name + " r" + pc.GetResistencia() + " cap " + j.GetComponent<CapsuleCollider>().bounds.min);
			}
		}
		foreach (var e in EngineHost.Errors) o.WriteLine(e.ToString());
	}
}

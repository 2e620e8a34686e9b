// Test helper: starts the program as the host does (its scenes and prefabs), each test with a
// PlayerPrefs file of its own, and runs it from there.
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

static class Partida
{
	// Loads scene "Jogo" (the main menu) after an optional saved progress ("pij").
	public static void Abrir(string save = null)
	{
		EngineHost.Reset();
		string arquivo = Path.GetTempFileName();
		File.Delete(arquivo);
		EngineHost.PrefsPath = arquivo;
		// The game keeps its progress in a static PlayerInfo read once from PlayerPrefs: each test reads its own.
		typeof(PlayerInfo).GetField("playerInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameManager.SetTentarDeNovo(false);
		if (save != null)
			PlayerPrefs.SetString("pij", save);
		Cenas.Registrar();
		Cenas.RegistrarPrefabs();
		EngineHost.LoadScene("Jogo");
		EngineHost.Frame();
	}

	// Clicks the first control drawn with that text and runs a frame so the click is handled.
	public static void Clicar(string texto)
	{
		Assert.True(EngineHost.Click(texto), "no control \"" + texto + "\"");
		EngineHost.Frame();
	}

	public static bool Mostra(string texto)
	{
		foreach (GuiControl c in EngineHost.Controls)
			if (c.Text == texto) return true;
		return false;
	}
}

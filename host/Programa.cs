// The start: does the engine's part (scenes, prefabs, frames) and takes commands on standard input,
// one a line, printing what each did. Settings: GAME_PREFS (PlayerPrefs file), GAME_PLATFORM
// (RuntimePlatform name), GAME_ANDROID (the store the Android build is made for, a TipoAndroid
// name), and the push stand-in's GAME_PUSH. PlayerPrefs are written when it ends, as the engine
// writes them when the player quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Programa
{
	public static int Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string android = Environment.GetEnvironmentVariable("GAME_ANDROID");
		if (!string.IsNullOrEmpty(android))
			GameInfo.tipoAndroidDaVersao = (TipoAndroid)Enum.Parse(typeof(TipoAndroid), android);
		Cenas.Registrar();
		Cenas.RegistrarPrefabs();
		EngineHost.LoadScene("Splash");
		Console.WriteLine("scene " + EngineHost.Scene);
		int erros = Erros(0);
		string linha;
		while ((linha = Console.ReadLine()) != null)
		{
			linha = linha.Trim();
			if (linha.Length == 0 || linha.StartsWith("#")) { if (linha.Length > 0) Console.WriteLine(linha); continue; }
			Console.WriteLine("> " + linha);
			int i = linha.IndexOf(' ');
			string cmd = i < 0 ? linha : linha.Substring(0, i), arg = i < 0 ? "" : linha.Substring(i + 1).Trim();
			if (cmd == "quit") break;
			string cena = EngineHost.Scene;
			switch (cmd)
			{
				case "wait":
					float seg;
					if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seg)) goto default;
					EngineHost.Run(seg);
					Console.WriteLine("ran to t=" + Time.time.ToString("0.00"));
					break;
				case "screen":
					foreach (GuiControl c in EngineHost.Controls) Console.WriteLine("  " + c);
					break;
				case "click":
					int n;
					if (!int.TryParse(arg, out n))
					{
						n = -1;
						for (int k = 0; k < EngineHost.Controls.Count && n < 0; k++)
							if (EngineHost.Controls[k].Text == arg || EngineHost.Controls[k].Texture == arg) n = k;
					}
					if (n < 0 || n >= EngineHost.Controls.Count) { Console.WriteLine("no such control"); break; }
					Console.WriteLine("clicking " + EngineHost.Controls[n]);
					EngineHost.Click(n);
					EngineHost.Frame();
					break;
				case "press": EngineHost.Press(arg); EngineHost.Frame(); Console.WriteLine("pressed " + arg); break;
				case "hold": EngineHost.Hold(arg); EngineHost.Frame(); Console.WriteLine("holding " + arg); break;
				case "release": EngineHost.Release(arg); EngineHost.Frame(); Console.WriteLine("released " + arg); break;
				case "objects":
					// Roots and their children; deeper parts (looks, bones, effects) are left out.
					foreach (GameObject g in EngineHost.Objects)
						if (g.activeInHierarchy && (g.transform.parent == null || g.transform.parent.parent == null))
							Console.WriteLine("  " + Caminho(g.transform) + " [" + g.tag + "] " + g.transform.position);
					break;
				default: Console.WriteLine("commands: wait S, screen, click N|TEXT, press KEY, hold KEY, release KEY, objects, quit"); break;
			}
			if (EngineHost.Scene != cena) Console.WriteLine("scene " + EngineHost.Scene);
			erros = Erros(erros);
			if (EngineHost.QuitRequested) break;   // the game called Application.Quit
		}
		PlayerPrefs.Save();
		Console.WriteLine("quit");
		return 0;
	}

	// The scripts' exceptions since the last command, one line per kind with its count (the engine logs them and goes on).
	static int Erros(int desde)
	{
		var vistos = new System.Collections.Generic.Dictionary<string, int>();
		for (int i = desde; i < EngineHost.Errors.Count; i++)
		{
			Exception e = EngineHost.Errors[i];
			string s = e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim();
			vistos[s] = vistos.TryGetValue(s, out int k) ? k + 1 : 1;
		}
		foreach (var v in vistos) Console.WriteLine("  error (x" + v.Value + "): " + v.Key);
		return EngineHost.Errors.Count;
	}

	static string Caminho(Transform t)
	{
		return t.parent == null ? t.name : Caminho(t.parent) + "/" + t.name;
	}
}

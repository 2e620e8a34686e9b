// Stand-in for the Android language plugin (Java class com.RenraniaInteractive.UnityLanguagePlugin.Idioma),
// device code that can't be had: GetIdioma answers the object it names with "AlterarIdioma" and the
// two-letter code of this machine's UI language, which follows LANG.
using System.Globalization;

namespace UnityEngine
{
	internal static class IdiomaPlugin
	{
		internal const string Classe = "com.RenraniaInteractive.UnityLanguagePlugin.Idioma";

		internal static void CallStatic(string methodName, object[] args)
		{
			if (methodName != "GetIdioma") return;
			GameObject objeto = GameObject.Find((string)args[0]);
			if (objeto) objeto.SendMessage("AlterarIdioma", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
		}
	}
}

/*
 * Builds a Google Analytics Measurement Protocol event hit in the ads category and starts posting
 * it, returning the pending request for callers to yield on.
 */
using UnityEngine;

public class AnalyticsProtocolHelper : MonoBehaviour {
	public static WWW EnviarEvento(string acao, string label){
		WWWForm form = new WWWForm ();
		
		form.AddField ("v", "1");
		form.AddField ("tid", "UA-XXXXXXXX-X");
		form.AddField ("cid", "555");
		form.AddField ("t", "event");
		form.AddField ("an", "QualarioGame");
		form.AddField ("ec", "Anuncios");
		form.AddField ("ea", acao);
		form.AddField ("el", label);
		
		return new WWW ("http://www.google-analytics.com/collect", form);
	}
}

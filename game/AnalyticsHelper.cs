/*
 * Wraps the GoogleAnalyticsV3 component on this GameObject behind static calls. Awake stores the
 * instance and its component. Setup must then succeed once, copying that component into a static
 * and setting a flag. Until then, the screen-view and event calls do nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AnalyticsHelper : MonoBehaviour
{
    [NonSerialized]
    private static AnalyticsHelper instance;

    private GoogleAnalyticsV3 analytics;

    [NonSerialized]
    private static GoogleAnalyticsV3 analyticsToSend;

    [NonSerialized]
    private static bool setupOk;

    public virtual void Awake()
    {
        instance = this;
        instance.analytics = GetComponent<GoogleAnalyticsV3>();
    }

    public static void Setup()
    {
        if (setupOk) return;
        if (instance.analytics)
        {
            analyticsToSend = instance.analytics;
            setupOk = true;
        }
        else print("analytics vazil");
    }

    public static void SendScreenView(string nomeDaTela)
    {
        if (setupOk) analyticsToSend.LogScreen(nomeDaTela);
    }

    public static void SendEvent(string nomeDaTela, string categoria, string acao, string nome)
    {
        // The first argument is not used; only category, action and label go into the hit.
        if (setupOk) analyticsToSend.LogEvent(new EventHitBuilder().SetEventCategory(categoria).SetEventAction(acao).SetEventLabel(nome));
    }
    public virtual void Main()
    {
    }
}

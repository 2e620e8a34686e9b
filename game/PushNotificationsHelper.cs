/*
 * Stores a gift announced by a push notification in static fields, so any code can read it through
 * the getters without holding a reference to this component. Start keeps the object alive across
 * scene loads and attaches HandleNotification to the notification event before asking the service
 * to initialize. HandleNotification fills the flag, type, amount and message from the payload, and
 * ResetarBrinde clears all four.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class PushNotificationsHelper : MonoBehaviour {

    private static bool temBrinde = false;
    private static TipoDeBrinde tipoDeBrinde;
    private static int quantidade = 0;
    public static string mensagem;

    public static bool TemBrinde(){
        return temBrinde;
    }

    public static TipoDeBrinde GetTipoDeBrinde(){
        return tipoDeBrinde;
    }

    public static int GetQuantidade(){
        return quantidade;
    }

    public static string GetMensagem(){
        return mensagem;
    }

    void Start () {

        // Without this the object, and with it the lifetime of its event subscription, would end
        // at the next scene load.
        DontDestroyOnLoad(this.gameObject);
        GoogleCloudMessageService.ActionGameThriveNotificationReceived += HandleNotification;
        GoogleCloudMessageService.Instance.InitOneSignalNotifications();
	}

    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {

        // A null payload changes nothing, so a gift from an earlier notification stays readable.
        if (additionalData != null)
        {

            if (additionalData.ContainsKey("brinde"))
            {

                temBrinde = true;


                // A gift without "esmeraldas" or "moedas" leaves tipoDeBrinde and quantidade as they were.
                if (additionalData.ContainsKey("esmeraldas"))
                {
                    object esmeraldas = null;
                    additionalData.TryGetValue("esmeraldas", out esmeraldas);

                    if (esmeraldas != null){
                        tipoDeBrinde = TipoDeBrinde.ESMERALDA;
                        int qtd = 0;
                        // TryParse leaves qtd at 0 on bad input: "12" gives 12, "abc" gives 0.
                        Int32.TryParse(esmeraldas.ToString(), out qtd);
                        quantidade = qtd;
                    }
                }
                else if (additionalData.ContainsKey("moedas") && additionalData["moedas"] != null)
                {
                    tipoDeBrinde = TipoDeBrinde.MOEDA;
                    int qtd = 0;
                    Int32.TryParse(additionalData["moedas"].ToString(), out qtd);
                    quantidade = qtd;
                }
                mensagem = message;
            }
            else
            {
                // quantidade and mensagem keep their earlier values in this branch.
                temBrinde = false;
                tipoDeBrinde = TipoDeBrinde.NENHUM;
            }
        }
    }

    public static void ResetarBrinde(){
        quantidade = 0;
        tipoDeBrinde = TipoDeBrinde.NENHUM;
        mensagem = string.Empty;
        temBrinde = false;
    }
}

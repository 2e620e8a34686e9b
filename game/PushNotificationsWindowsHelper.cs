/*
 * Holds one pending gift notification in static fields: a flag, a quantity and a message. Any code
 * can read them through the static getters. The WHSet methods are instance methods that write
 * those shared fields, and WHResetarBrinde returns all three to empty values.
 */
using System;
using UnityEngine;

[Serializable]
public class PushNotificationsWindowsHelper : MonoBehaviour
{
    [NonSerialized] private static bool temBrinde;
    [NonSerialized] private static int quantidade;
    [NonSerialized] private static string mensagem;
    [NonSerialized] private static PushNotificationsWindowsHelper instance;

    public virtual void Start()
    {
        Destroy(this);
        instance = this;
    }

    public static bool TemBrinde()
    {
        return temBrinde;
    }

    public static int GetQuantidade()
    {
        return quantidade;
    }

    public static string GetMensagem()
    {
        return mensagem;
    }

    public virtual void WHSetTemBrinde(bool vl)
    {
        temBrinde = vl;
    }

    public virtual void WHSetQuantidade(int qtd)
    {
        quantidade = qtd;
    }

    public virtual void WHSetMensagem(string msg)
    {
        mensagem = msg;
    }

    public static void WHResetarBrinde()
    {
        // The message becomes an empty string rather than null, which is its value before any
        // WHSetMensagem.
        quantidade = 0;
        mensagem = string.Empty;
        temBrinde = false;
    }

    public virtual void Main()
    {
    }
}

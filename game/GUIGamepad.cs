/*
 * Keeps one shared gamepad selection for menus: the list of available button names, the index of
 * the highlighted one, and its name. Screens supply the list with SetArrayBotoesDisponiveis, then
 * call GetInputs or GetVerticalInput each frame to move the highlight and read it back with
 * GetBotaoAtivo.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUIGamepad : MonoBehaviour
{
    [NonSerialized] static int indiceArrayBotoes;
    [NonSerialized] static string btAtivo;
    [NonSerialized] static string[] arrayBotoesDisponiveis;

    public static void SetArrayBotoesDisponiveis(UnityScript.Lang.Array botoes)
    {
        // If the old index does not fit the new list, it is reset to 0. With an empty list, the
        // previous array and active button are kept.
        if (indiceArrayBotoes > (botoes.length - 1))
            ZerarIndice();
        if (botoes.length > 0)
        {
            arrayBotoesDisponiveis = (string[])botoes.ToBuiltin(typeof(string));
            btAtivo = arrayBotoesDisponiveis[indiceArrayBotoes];
        }
    }

    public static void ZerarIndice()
    {
        indiceArrayBotoes = 0;
    }

    public static int GetIndice()
    {
        return indiceArrayBotoes;
    }

    public static void SetIndice(int vl)
    {
        indiceArrayBotoes = vl;
    }

    /// <summary>
    /// Moves one step and wraps at both ends. With 3 buttons, +1 from index 2 gives 0 and -1 from 0
    /// gives 2. A direction of 0 only refreshes btAtivo. The array must already be set.
    /// </summary>
    public static void AlternarBotaoAtivo(int sentido)
    {
        if (sentido > 0)
        {
            indiceArrayBotoes++;
            if (indiceArrayBotoes > (arrayBotoesDisponiveis.Length - 1))
                indiceArrayBotoes = 0;
        }
        else if (sentido < 0)
        {
            indiceArrayBotoes--;
            if (indiceArrayBotoes < 0)
                indiceArrayBotoes = arrayBotoesDisponiveis.Length - 1;
        }
        btAtivo = arrayBotoesDisponiveis[indiceArrayBotoes];
    }

    public static string GetBotaoAtivo()
    {
        return btAtivo;
    }

    public static void GetVerticalInput()
    {
        if (Input.GetButtonDown("Vertical" ))
        {
            // Up on the axis selects the previous button and down selects the next.
            if (Input.GetAxis("Vertical") > 0)
                AlternarBotaoAtivo(-1);
            if (Input.GetAxis("Vertical") < 0)
                AlternarBotaoAtivo(1);
        }
    }

    /// <summary>
    /// Right or down moves forward and left or up moves back. If both axes fire in the same frame,
    /// two steps are taken.
    /// </summary>
    public static void GetInputs()
    {
        if (Input.GetButtonDown("Horizontal" ))
        {
            if (Input.GetAxis("Horizontal") > 0)
                AlternarBotaoAtivo(1);
            if (Input.GetAxis("Horizontal") < 0)
                AlternarBotaoAtivo(-1);
        }
        if (Input.GetButtonDown("Vertical" ))
        {
            if (Input.GetAxis("Vertical") > 0)
                AlternarBotaoAtivo(-1);
            if (Input.GetAxis("Vertical") < 0)
                AlternarBotaoAtivo(1);
        }
    }

    public virtual void Main()
    {
    }
}

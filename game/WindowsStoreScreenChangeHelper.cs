/*
 * Destroys its own game object as soon as it starts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WindowsStoreScreenChangeHelper : MonoBehaviour
{
    [NonSerialized] private static WindowsStoreScreenChangeHelper instance;
    private int somaTela;

    public virtual void Start()
    {
        Destroy(gameObject);
    }

    private IEnumerator VerificarTela()
    {
        while (true)
        {
            if (Screen.width + Screen.height != somaTela)
                GUIRects.NewInstance();
            yield return new WaitForSeconds(1f);
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * A static flag, settable from anywhere, drives a sandstorm particle emitter. A loop in Start
 * copies the flag to the emitter every five seconds, so a change can show up to five seconds late.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TempestadeAreia : MonoBehaviour
{
    [NonSerialized] private static bool ativa;
    public ParticleEmitter pe;

    public static void SetAtiva(bool vl)
    {
        ativa = vl;
    }

    public static bool Ativa()
    {
        return ativa;
    }

    public virtual void Awake()
    {
        // Every new instance clears the flag, so the storm starts switched off.
        if (ativa)
            ativa = false;
    }

    public virtual IEnumerator Start()
    {
        while (true)
        {
            pe.emit = ativa;
            yield return new WaitForSeconds(5f);
        }
    }

    public virtual void Main()
    {
    }
}

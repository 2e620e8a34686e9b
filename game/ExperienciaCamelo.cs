/*
 * Supplies two static lookup tables indexed by level: the experience needed and the cost of each
 * level. Both are filled lazily on the first call to any public getter. Each getter tests only
 * arrayDeExperiencia, because DefineArrayDeExperiencia always builds both tables together. Levels
 * 0 and 1 require and cost nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ExperienciaCamelo
{
    [NonSerialized]
    private static Array arrayDeExperiencia;

    [NonSerialized]
    private static Array arrayCustoDoNivel;

    private static void DefineArrayDeExperiencia()
    {
        arrayDeExperiencia = new Array();
        // Levels 0 and 1 both map to 0; from level 2 on, each value is 300 times the level cubed,
        // e.g. level 3 gives 300 × 27 = 8100.
        arrayDeExperiencia[0] = 0;
        arrayDeExperiencia[1] = 0;
        arrayDeExperiencia[2] = 2400;
        arrayDeExperiencia[3] = 8100;
        arrayDeExperiencia[4] = 19200;
        arrayDeExperiencia[5] = 37500;
        arrayDeExperiencia[6] = 64800;
        arrayDeExperiencia[7] = 102900;
        arrayDeExperiencia[8] = 153600;
        arrayDeExperiencia[9] = 218700;
        arrayDeExperiencia[10] = 300000;
        arrayDeExperiencia[11] = 399300;
        arrayDeExperiencia[12] = 518400;
        arrayDeExperiencia[13] = 659100;
        arrayDeExperiencia[14] = 823200;
        arrayDeExperiencia[15] = 1012500;
        arrayCustoDoNivel = new Array();
        arrayCustoDoNivel[0] = 0;
        arrayCustoDoNivel[1] = 0;
        arrayCustoDoNivel[2] = 10;
        arrayCustoDoNivel[3] = 20;
        arrayCustoDoNivel[4] = 40;
        arrayCustoDoNivel[5] = 75;
        arrayCustoDoNivel[6] = 130;
        arrayCustoDoNivel[7] = 210;
        arrayCustoDoNivel[8] = 320;
        arrayCustoDoNivel[9] = 440;
        arrayCustoDoNivel[10] = 600;
        arrayCustoDoNivel[11] = 799;
        arrayCustoDoNivel[12] = 1037;
        arrayCustoDoNivel[13] = 1318;
        arrayCustoDoNivel[14] = 1646;
        arrayCustoDoNivel[15] = 2025;
    }

    public static int GetExperienciaNecessaria(int _nivel)
    {
        if (arrayDeExperiencia == null) DefineArrayDeExperiencia();
        // The Array holds boxed values, hence the cast; no range check is made, so callers must
        // pass a level from 0 to NivelMaximo().
        return (int)arrayDeExperiencia[_nivel];
    }

    public static int GetCustoDoNivel(int _nivel)
    {
        if (arrayDeExperiencia == null) DefineArrayDeExperiencia();
        return (int)arrayCustoDoNivel[_nivel];
    }

    public static int NivelMaximo()
    {
        if (arrayDeExperiencia == null) DefineArrayDeExperiencia();
        // Sixteen entries give 15, because index 0 is not a reachable level.
        return arrayDeExperiencia.length - 1;
    }
}

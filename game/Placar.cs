/*
 * Stores one score and whether it is a high score. The static array holds the final scores so
 * other code can set them and read them back.
 */
using System;

[Serializable]
public class Placar
{
    private int valor;
    private bool highscore;
    [NonSerialized] private static Placar[] placarFinal;

    public Placar(int _valor, bool _highscore)
    {
        valor = _valor;
        highscore = _highscore;
    }

    public virtual int GetValor()
    {
        return valor;
    }

    public virtual bool Highscore()
    {
        return highscore;
    }

    public static void SetPlacarFinal(Placar[] _placar)
    {
        // Stores the array reference as given, so later changes to that array are visible through
        // GetPlacarFinal.
        placarFinal = _placar;
    }

    public static Placar[] GetPlacarFinal()
    {
        return placarFinal;
    }
}

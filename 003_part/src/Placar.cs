using System;

[Serializable]
public class Placar : Object
{
    private int valor;
    private bool highscore;
    /// <summary>
    /// Scores of the last finished game, shared statically with the results screen; null until set.
    /// </summary>
    [NonSerialized] private static Placar[] placarFinal;

    public Placar(int _v, bool _h)
        : base()
    {
        valor = _v;
        highscore = _h;
    }

    public virtual int GetValor()
    {
        return valor;
    }

    public virtual bool Highscore()
    {
        return highscore;
    }

    public static void SetPlacarFinal(Placar[] _p)
    {
        placarFinal = _p;
    }

    public static Placar[] GetPlacarFinal()
    {
        return placarFinal;
    }
}

/// <summary>
/// Latifas taken in a row in the current run, for the "latifas_seguidas" achievement: a latifa left
/// behind breaks the row, and the longest row of the run is what counts.
/// </summary>
[System.Serializable]
public class Latifa
{
	[System.NonSerialized]
	private static int seguidas;

	[System.NonSerialized]
	private static int maxSeguidas;

	public static int GetLatifasSeguidas()
	{
		return maxSeguidas;
	}

	public static void AddLatifaSeguida()
	{
		seguidas++;
		if (seguidas > maxSeguidas)
			maxSeguidas = seguidas;
	}

	public static void PerdeuLatifa()
	{
		seguidas = 0;
	}

	/// <summary>
	/// A new run starts with no row.
	/// </summary>
	public static void ZerarLatifasSeguidas()
	{
		seguidas = 0;
		maxSeguidas = 0;
	}
}

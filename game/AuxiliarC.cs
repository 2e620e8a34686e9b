using System;

/// <summary>
/// Conversions the social code needs.
/// </summary>
[Serializable]
public class AuxiliarC
{
	/// <summary>
	/// Scores are kept as int: a value past the int range is held at its bound.
	/// </summary>
	public static int ConverterLongParaInt(long vl)
	{
		if (vl > int.MaxValue) return int.MaxValue;
		if (vl < int.MinValue) return int.MinValue;
		return (int)vl;
	}

	/// <summary>
	/// The text of a saved game: GoogleGames.SaveGame hands the save string to the saved-games
	/// plugin, which keeps it as UTF-8 bytes.
	/// </summary>
	public static string GetString(byte[] bytes)
	{
		return System.Text.Encoding.UTF8.GetString(bytes);
	}
}

using UnityEngine;

/// <summary>
/// Pause of a run. GUIMenuInGame is its view; the in-game shop pauses through it and turns it off
/// while open.
/// </summary>
[System.Serializable]
public class MenuInGame : MonoBehaviour
{
	[System.NonSerialized]
	private static bool pausado;

	// Time scale the game had when paused, given back on resuming.
	[System.NonSerialized]
	private static float escalaDeTempo = 1.0f;

	public static bool Pausado()
	{
		return pausado;
	}

	/// <summary>
	/// Pausing stops game time (Time.timeScale 0); resuming gives back the scale it had.
	/// </summary>
	public virtual void PauseToggle()
	{
		if (!pausado)
		{
			escalaDeTempo = Time.timeScale;
			Time.timeScale = 0;
		}
		else
			Time.timeScale = escalaDeTempo;
		pausado = !pausado;
	}
}

using UnityEngine;

/// <summary>
/// The sounds a ride can make when the player mounts it (PlayerController.Start).
/// </summary>
[System.Serializable]
public class SonsPontuais : MonoBehaviour
{
	public AudioClip[] sons;

	/// <summary>
	/// One of sons at random; null when there is none.
	/// </summary>
	public virtual AudioClip SorteiaSom()
	{
		if (sons == null || sons.Length == 0) return null;
		return sons[Random.Range(0, sons.Length)];
	}
}

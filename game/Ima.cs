using UnityEngine;
using System.Collections;

/// <summary>
/// The magnet of the IMA item: an AtrairMoedas riding on the player (ItemColetavel starts it). When
/// it stops attracting, the player runs without the magnet again.
/// </summary>
[System.Serializable]
public class Ima : AtrairMoedas
{
	public override IEnumerator PararDeAtrairEDestruir()
	{
		PlayerStatus playerStatus = (PlayerStatus)alvo.GetComponent(typeof(PlayerStatus));
		if (playerStatus)
			playerStatus.SetTemIma(false);
		return base.PararDeAtrairEDestruir();
	}
}

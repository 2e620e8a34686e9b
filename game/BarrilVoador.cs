/*
 * Moves a barrel toward the player and shows a warning while the barrel is between 20 and 40 units
 * away. Awake finds the player through PlayerInfo and hides the warning. OnEnable resets avisou,
 * so each activation can warn once. Update moves the barrel, keeps the warning beside the player,
 * and hides it once the barrel is ahead and closer than 20.
 */
using UnityEngine;

[System.Serializable]
public class BarrilVoador : MonoBehaviour
{
	
	public GameObject aviso;
	
	private AudioSource somDoAlerta;
	
	private bool mostrandoAviso;
	private GameObject jogador;
	private bool avisou;
	
	private bool semAviso;
	
	public virtual void SetSemAviso (bool vl)
	{
		semAviso = vl;
	}
	
	public virtual void Awake ()
	{
		PlayerInfo playerInfo = PlayerInfo.GetPlayerInfo();
		
		if (playerInfo != null)
		{
			PlayerStatus playerStatus = playerInfo.GetPlayerStatus();
			
			if (playerStatus)
				jogador = playerStatus.gameObject;
		}
		
		
		if (aviso)
		{
			somDoAlerta = (AudioSource)aviso.GetComponent(typeof(AudioSource));
			aviso.SetActive(false);
		}
	}
	
	public virtual void OnEnable ()
	{
		avisou = false;
		
		if ((aviso) && Vector3.Distance(transform.position, jogador.transform.position) > 20 && Vector3.Distance(transform.position, jogador.transform.position) < 40)
			AtivarAviso();
	}
	
	public virtual void Update ()
	{
		// Move o barril em direção ao qualario
		if (transform.position.x <= jogador.transform.position.x)
			transform.position += transform.right * -10 * Time.deltaTime;
		else
		{
			// Once the barrel is past the player on X, it keeps moving only while within 15 units;
			// otherwise it waits in place.
			if (Vector3.Distance(transform.position, jogador.transform.position) < 15)
				transform.position += transform.right * -10 * Time.deltaTime;
		}
		
		// Atualiza a posição do aviso
		if (mostrandoAviso)
		{
			Vector3 aux = aviso.transform.position;
			
			// The warning stays 14 units ahead of the player on X and keeps the height it took
			// from the barrel when it was shown.
			aux.x = jogador.transform.position.x + 14;
			
			aviso.transform.position = aux;
			
			
			if (transform.position.x > jogador.transform.position.x && Vector3.Distance(transform.position, jogador.transform.position) < 20)
				DesativarAviso();
		}
		
		if ((aviso) && avisou == false)
		{
			if (Vector3.Distance(transform.position, jogador.transform.position) > 20 && Vector3.Distance(transform.position, jogador.transform.position) < 40)
				AtivarAviso();
		}
	}
	
	public virtual void AtivarAviso ()
	{
		// With semAviso set, avisou stays false. Update therefore calls this every frame while the
		// barrel is in range, and it returns each time.
		if (semAviso)
			return;
		
		mostrandoAviso = true;
		avisou = true;
		
		Vector3 aux = aviso.transform.position;
		
		aux.y = transform.position.y;
		
		aviso.transform.position = aux;
		aviso.SetActive(true);
		if (somDoAlerta)
			somDoAlerta.Play();
	}
	
	public virtual void DesativarAviso ()
	{
		mostrandoAviso = false;
		aviso.SetActive(false);
	}
}

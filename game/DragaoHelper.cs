/*
 * Handles the dragon's sounds and its end: Terminar detaches the object and starts Finalizar,
 * which crossfades to the stopping animation, plays the no-health sound once, and destroys the
 * object a second later.
 */
using UnityEngine;
[System.Serializable]
public class DragaoHelper
  : MonoBehaviour
{
	public Transform spawnpointDaBolaDeFogo;
	
	public Animation animacao;
	
	public Transform pescoco;
	
	public Transform raiz;
	
	public GameObject bolaDeFogo;
	
	public AudioClip[] somFolaDeFogo;
	
	public AudioClip somSemHp;
	
	AudioSource audioC;
	
	public AudioSource bocaAudioC;
	
	bool terminou  =  false;
	
	public virtual void  Terminar ()
	{
		// The flag keeps repeated calls from starting the teardown twice.
		if (!terminou)
		{
			terminou  =  true;
			transform.parent  =  null;
			StartCoroutine(Finalizar());
		}
	}
	
	public virtual void  EmitirSomDeLancarBolaDeFogo ()
	{
		if (somFolaDeFogo.Length > 0 && bocaAudioC)
		{
			// The int form of Random.Range excludes the upper bound, so the index always falls
			// inside the array.
			bocaAudioC.clip  =  somFolaDeFogo[Random.Range(0,somFolaDeFogo.Length)];
			bocaAudioC.Play();
		}
	}
	
	public virtual System.Collections.IEnumerator  Finalizar ()
	{
		animacao.CrossFade("parando");
		audioC  =  (AudioSource) GetComponent(typeof(AudioSource));
		if (audioC)
		{
			audioC.Stop();
			audioC.clip  =  somSemHp;
			audioC.loop  =  false;
			audioC.Play();
		}
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}
	
	public virtual void Main ()
	{
	}
}

/*
 * Switches a snow particle emitter between its own settings and a fixed heavy-blizzard preset,
 * driven by a blizzard flag that static methods share across every instance. Awake saves the
 * emitter's starting values and clears the flag, so each new instance starts without a blizzard.
 * Start then rechecks the flag every five seconds, so a change can take up to that long to show.
 */
using UnityEngine;
[System.Serializable]
public class Neve
  : MonoBehaviour
{
	
	[System.NonSerialized]
	static bool nevascaAtiva;
	
	[System.NonSerialized]
	static bool encerrouNevasca;
	
	float minSize;
	
	float maxSize;
	
	float minEnergy;
	
	float maxEnergy;
	
	float minEmission;
	
	float maxEmission;
	
	Vector3 worldVelocity;
	
	public ParticleEmitter pe;
	
	public static void SetNevascaAtiva ( bool vl )
	{
		nevascaAtiva  =  vl;
	}
	
	public static bool  NevascaAtiva ()
	{
		return nevascaAtiva;
	}
	
	public static void  EncerrarNevasca ()
	{
		encerrouNevasca  =  true;
	}
	
	public static bool  EncerrouNevasca ()
	{
		return encerrouNevasca;
	}
	
	public virtual void Awake ()
	{
		// These values are captured once so the normal settings can be restored whenever the
		// blizzard flag goes back to false.
		minSize  =  pe.minSize;
		maxSize  =  pe.maxSize;
		minEnergy  =  pe.minEnergy;
		maxEnergy  =  pe.maxEnergy;
		minEmission  =  pe.minEmission;
		maxEmission  =  pe.maxEmission;
		worldVelocity  =  pe.worldVelocity;
		if (nevascaAtiva)
		{
			nevascaAtiva  =  false;
		}
	}
	
	public virtual System.Collections.IEnumerator  Start ()
	{
		while(true)
		{
			if (nevascaAtiva)
			{
				pe.minSize  =  0.5f;
				pe.maxSize  =  0.5f;
				pe.minEnergy  =  1f;
				pe.maxEnergy  =  1f;
				pe.minEmission  =  500f;
				pe.maxEmission  =  500f;
				// During the blizzard the flakes are pushed left and down in world space.
				pe.worldVelocity  =  new Vector3(-6f,-2f,0f);
			}
			else
			{
				pe.minSize  =  minSize;
				pe.maxSize  =  maxSize;
				pe.minEnergy  =  minEnergy;
				pe.maxEnergy  =  maxEnergy;
				pe.minEmission  =  minEmission;
				pe.maxEmission  =  maxEmission;
				pe.worldVelocity  =  worldVelocity;
			}
			yield return new WaitForSeconds(5f);
		}
	}
	
	public virtual void Main ()
	{
	}
}

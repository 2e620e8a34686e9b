using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class AnimarUV : MonoBehaviour {
	public float uvX;
	public float uvY;
	
	/// <summary>
	/// Scrolls the main texture offset by uvX and uvY per second. Each axis is updated separately,
	/// so a zero rate leaves that axis as it is.
	/// </summary>
	public virtual void Update() {
		if ( (uvX != 0) ) {
			float a1 = (GetComponent<Renderer>().material.mainTextureOffset.x + (uvX * Time.deltaTime));
			// Vector2 is a value type, so the modified copy must be assigned back to the material
			// to take effect.
			Vector2 b2 = GetComponent<Renderer>().material.mainTextureOffset;
			float g2;
			b2.x = g2 = a1;
			Vector2 h2;
			GetComponent<Renderer>().material.mainTextureOffset = h2 = b2;
		}
		if ( (uvY != 0) ) {
			float c2 = (GetComponent<Renderer>().material.mainTextureOffset.y + (uvY * Time.deltaTime));
			Vector2 d2 = GetComponent<Renderer>().material.mainTextureOffset;
			float m2;
			d2.y = m2 = c2;
			Vector2 n2;
			GetComponent<Renderer>().material.mainTextureOffset = n2 = d2;
		}
	}
	
	public virtual void Main() {
	}
	
}

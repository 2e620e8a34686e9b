/*
 * Scrolls the renderer's main texture offset each frame, moving x by uvX and y by uvY units per
 * second; an axis whose rate is zero is left untouched.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class AnimarUV : MonoBehaviour {
	public float uvX;
	public float uvY;
	
	public virtual void Update() {
		if ( (uvX != 0) ) {
			float novoX = (GetComponent<Renderer>().material.mainTextureOffset.x + (uvX * Time.deltaTime));
			Vector2 offset = GetComponent<Renderer>().material.mainTextureOffset;
			offset.x = novoX;
			GetComponent<Renderer>().material.mainTextureOffset = offset;
		}
		if ( (uvY != 0) ) {
			// The y step re-reads the offset, so it keeps the x change already written this frame.
			float novoY = (GetComponent<Renderer>().material.mainTextureOffset.y + (uvY * Time.deltaTime));
			Vector2 offsetY = GetComponent<Renderer>().material.mainTextureOffset;
			offsetY.y = novoY;
			GetComponent<Renderer>().material.mainTextureOffset = offsetY;
		}
	}
	
	public virtual void Main() {
	}
	
}

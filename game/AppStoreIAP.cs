/*
 * An empty MonoBehaviour whose only member, Main, does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class AppStoreIAP : MonoBehaviour
{
	public void Main()
	{
	}
}

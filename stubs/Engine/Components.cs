// Stand-in for the Unity engine: animation, audio, camera, renderers, particles and text mesh; they hold their values and draw or sound nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float weight = 1;
		public float time;
		public bool enabled;
		internal readonly List<Transform> mixing = new List<Transform>();
		public void AddMixingTransform(Transform mix) { AddMixingTransform(mix, true); }
		public void AddMixingTransform(Transform mix, bool recursive) { if (mix != null && !mixing.Contains(mix)) mixing.Add(mix); }
		public void RemoveMixingTransform(Transform mix) { mixing.Remove(mix); }
	}

	// There are no clip lengths here: a clip plays until another one replaces it or it is stopped.
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		private List<AnimationState> states = new List<AnimationState>();
		private List<string> playing = new List<string>();

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states) if (s.name == name) return s;
				AnimationState n = new AnimationState { name = name };
				states.Add(n);
				return n;
			}
		}

		public bool IsPlaying(string name) { return playing.Contains(name); }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			StopAllBut(name);
			this[name].enabled = true;
			this[name].time = 0;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		// Without clip lengths the queued clip starts at once.
		public AnimationState CrossFadeQueued(string name) { Play(name); return this[name]; }
		public void Blend(string name, float targetWeight, float fadeLength)
		{
			AnimationState s = this[name];
			s.weight = targetWeight;
			s.enabled = targetWeight > 0;
			if (targetWeight > 0) { if (!playing.Contains(name)) playing.Add(name); }
			else playing.Remove(name);
		}
		public void Stop() { foreach (string n in playing) this[n].enabled = false; playing.Clear(); }

		private void StopAllBut(string name)
		{
			foreach (string n in playing) if (n != name) this[n].enabled = false;
			playing.Clear();
			playing.Add(name);
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1;
	}

	// Silent: isPlaying is true from Play until Stop, or until a non-looping clip's length has passed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		public float volume = 1;
		private bool playingFlag;
		private float startTime;

		public bool isPlaying
		{
			get
			{
				if (!playingFlag) return false;
				if (!loop && clip != null && Time.time >= startTime + clip.length) playingFlag = false;
				return playingFlag;
			}
		}
		public void Play() { playingFlag = true; startTime = Time.time; }
		public void Stop() { playingFlag = false; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material mat;
		[NonSerialized] private bool ownMat;
		// As in the engine, material gives this renderer its own copy of the shared material on first use.
		public Material material
		{
			get { if (!ownMat) { mat = mat != null ? new Material(mat) : new Material { name = name }; ownMat = true; } return mat; }
			set { mat = value; ownMat = true; }
		}
		public Material sharedMaterial { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; ownMat = false; } }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	// Emits nothing visible; counts what Emit asked for.
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize = 0.1f, maxSize = 0.1f;
		public float minEnergy = 3, maxEnergy = 3;
		public float minEmission = 50, maxEmission = 50;
		public Vector3 worldVelocity;
		public int particleCount;
		public void Emit() { particleCount++; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}

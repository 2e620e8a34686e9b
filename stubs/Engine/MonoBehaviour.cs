// Stand-in for the Unity engine: MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Life-cycle methods (Awake, Start, Update, ...) are found by reflection, so none are declared here.
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableSent;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: a stack of iterators (a nested IEnumerator runs to its end first).
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal Coroutine waitFor;
		internal bool done;
		internal int lastFrame;   // a coroutine steps at most once a frame

		// Runs until the next yield that waits; false once finished.
		internal void Step()
		{
			while (stack.Count > 0)
			{
				if (done) return;
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is WaitForSeconds w) { waitUntil = Time.time + w.seconds; return; }
				if (y is Coroutine c) { if (!c.done) { waitFor = c; return; } continue; }
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				return; // null or anything else: next frame
			}
			done = true;
		}

		internal bool Ready
		{
			get
			{
				if (waitFor != null) { if (!waitFor.done) return false; waitFor = null; }
				return Time.time >= waitUntil;
			}
		}
	}
}

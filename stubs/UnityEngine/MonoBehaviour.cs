// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions. Messages
// (Awake, Start, Update, OnMouseDown, ...) are found by name and run by the host's loop (Host).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int readyFrame;
		internal double readyTime;
		internal Coroutine waitFor;
	}

	/// <summary>The engine's bookkeeping for one script; a copy made by Instantiate starts afresh.</summary>
	internal class BehaviourState
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<Host.Invocation> invokes = new List<Host.Invocation>();
	}

	public class MonoBehaviour : Behaviour
	{
		internal BehaviourState engine = new BehaviourState();

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in engine.coroutines) c.done = true;
			engine.coroutines.Clear();
		}

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { engine.invokes.Clear(); }
		public void CancelInvoke(string methodName) { engine.invokes.RemoveAll(i => i.method == methodName); }
	}
}

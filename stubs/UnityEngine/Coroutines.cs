// Stand-in for the Unity engine (UnityEngine): YieldInstruction, WaitForSeconds, Coroutine, and the running of
// coroutines and Invokes each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// <summary>Waits that many scaled seconds (frozen while Time.timeScale is 0).</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running coroutine; yielding it waits until it has finished.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal bool running;
		internal float resumeAt;          // scaled time, for WaitForSeconds
		internal Coroutine waitFor;       // a nested coroutine
		internal long lastFrame = -1;     // the frame it last ran in
		internal readonly List<Coroutine> waiters = new List<Coroutine>();

		internal Coroutine() { }
	}

	internal static class Coroutines
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		private static readonly List<(MonoBehaviour owner, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null || !owner)
				return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Host.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			running.Add(c);
			Advance(c);
			return c;
		}

		/// <summary>Runs the routine to its next yield and records what it waits for.</summary>
		private static void Advance(Coroutine c)
		{
			if (c.done || c.running)
				return;
			c.lastFrame = Host.frame;
			c.waitFor = null;
			c.resumeAt = 0f;
			bool more;
			c.running = true;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Messages.Report(e);
				more = false;
			}
			finally
			{
				c.running = false;
			}
			if (c.done)
				return; // stopped from inside
			if (!more)
			{
				Finish(c);
				return;
			}
			object current = c.routine.Current;
			if (current is WaitForSeconds)
			{
				c.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
			}
			else if (current is Coroutine)
			{
				c.waitFor = (Coroutine)current;
				if (!c.waitFor.done)
					c.waitFor.waiters.Add(c);
			}
			else if (current is IEnumerator)
			{
				Coroutine nested = Start(c.owner, (IEnumerator)current, null);
				c.waitFor = nested;
				if (nested != null && !nested.done)
					nested.waiters.Add(c);
			}
		}

		private static void Finish(Coroutine c)
		{
			c.done = true;
			running.Remove(c);
			// A coroutine waiting for this one goes on at once.
			Coroutine[] waiting = c.waiters.ToArray();
			c.waiters.Clear();
			foreach (Coroutine w in waiting)
				if (!w.done && w.waitFor == c && w.lastFrame != Host.frame)
					Advance(w);
		}

		private static void Kill(Coroutine c)
		{
			c.done = true;
			c.waiters.Clear();
			running.Remove(c);
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in running.ToArray())
				if ((object)c.owner == owner && c.methodName == methodName)
					Kill(c);
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in running.ToArray())
				if ((object)c.owner == owner)
					Kill(c);
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time)
		{
			invokes.Add((owner, methodName, (double)Time.time + time));
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			invokes.RemoveAll(i => (object)i.owner == owner);
		}

		/// <summary>Frame step 5: due Invokes, then coroutines (yield null: next frame; WaitForSeconds: scaled time).</summary>
		internal static void RunFrame()
		{
			double now = Time.time;
			var due = invokes.FindAll(i => i.due <= now + 1e-5);
			invokes.RemoveAll(i => i.due <= now + 1e-5);
			foreach (var i in due)
				if (i.owner)
					Messages.Call(i.owner, i.name);

			foreach (Coroutine c in running.ToArray())
			{
				if (c.done || c.lastFrame == Host.frame)
					continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
				{
					Kill(c);
					continue;
				}
				if (c.waitFor != null)
				{
					if (!c.waitFor.done)
						continue;
				}
				else if (c.resumeAt > 0f && Time.time + 1e-5f < c.resumeAt)
					continue;
				Advance(c);
			}
		}

		internal static void Clear()
		{
			foreach (Coroutine c in running)
				c.done = true;
			running.Clear();
			invokes.Clear();
		}
	}
}

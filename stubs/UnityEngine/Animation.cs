// Stand-in for the Unity engine (UnityEngine): Animator (parameters as set, no state machine; host-given
// clips whose events fire as messages), legacy Animation and ParticleSystem as plain state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The animator's current state. There is no state machine, so it is never a named state.
	/// </summary>
	public struct AnimatorStateInfo
	{
		public bool IsName(string name)
		{
			return false;
		}
	}

	/// <summary>
	/// Keeps its parameters as set. The host may give it clips with animation events: a clip for a
	/// trigger plays when that trigger is set, the start clip each time the animator becomes active;
	/// each event calls its method (as a message on this object) that many scaled seconds later.
	/// A newly started clip replaces the one playing; deactivation stops it.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		// Every animator with a clip playing.
		private static readonly List<Animator> s_Playing = new List<Animator>();

		// The clips' events, one entry each, kept as plain arrays so that Instantiate copies them:
		// clip key ("" for the start clip, else the trigger), time, method (null for a clip with no
		// events).
		[SerializeField]
		internal string[] m_ClipKeys = new string[0];
		[SerializeField]
		internal float[] m_ClipTimes = new float[0];
		[SerializeField]
		internal string[] m_ClipMethods = new string[0];

		private const string StartKey = "";

		private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		private readonly List<KeyValuePair<float, string>> m_Pending = new List<KeyValuePair<float, string>>();
		private float m_Elapsed;

		// Host-only: the last trigger set (null if none yet).
		public string lastTrigger { get; private set; }

		public void SetTrigger(string name)
		{
			m_Parameters[name] = true;
			lastTrigger = name;
			if (name != StartKey && HasClip(name) && isActiveAndEnabled)
				StartClip(name);
		}

		public void SetBool(string name, bool value)
		{
			m_Parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			m_Parameters[name] = value;
		}

		public void SetInteger(string name, int value)
		{
			m_Parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			object value;
			return m_Parameters.TryGetValue(name, out value) && value is bool && (bool)value;
		}

		public float GetFloat(string name)
		{
			object value;
			return m_Parameters.TryGetValue(name, out value) && value is float ? (float)value : 0f;
		}

		public int GetInteger(string name)
		{
			object value;
			return m_Parameters.TryGetValue(name, out value) && value is int ? (int)value : 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		// Host-only: the clip that plays when `trigger` is set; each event calls `method` on this
		// object `time` scaled seconds after the trigger. Replaces an earlier clip for that trigger.
		public void AddClip(string trigger, params (float time, string method)[] events)
		{
			if (string.IsNullOrEmpty(trigger))
				throw new ArgumentException("A clip needs a trigger name.", "trigger");
			SetClip(trigger, events);
		}

		// Host-only: the clip that plays each time the animator becomes active (and at once if it
		// already is); its events fire that many scaled seconds later.
		public void AddStartClip(params (float time, string method)[] events)
		{
			SetClip(StartKey, events);
			if (isActiveAndEnabled)
				StartClip(StartKey);
		}

		private void SetClip(string key, (float time, string method)[] events)
		{
			List<string> keys = new List<string>();
			List<float> times = new List<float>();
			List<string> methods = new List<string>();
			for (int i = 0; i < m_ClipKeys.Length; i++)
			{
				if (m_ClipKeys[i] == key)
					continue;
				keys.Add(m_ClipKeys[i]);
				times.Add(m_ClipTimes[i]);
				methods.Add(m_ClipMethods[i]);
			}
			if (events == null || events.Length == 0)
			{
				keys.Add(key);
				times.Add(0f);
				methods.Add(null);
			}
			else
			{
				foreach ((float time, string method) e in events)
				{
					keys.Add(key);
					times.Add(e.time);
					methods.Add(e.method);
				}
			}
			// New arrays each time: a copy made by Instantiate may share the old ones.
			m_ClipKeys = keys.ToArray();
			m_ClipTimes = times.ToArray();
			m_ClipMethods = methods.ToArray();
		}

		private bool HasClip(string key)
		{
			return Array.IndexOf(m_ClipKeys, key) >= 0;
		}

		private void StartClip(string key)
		{
			m_Pending.Clear();
			m_Elapsed = 0f;
			for (int i = 0; i < m_ClipKeys.Length; i++)
			{
				if (m_ClipKeys[i] == key && m_ClipMethods[i] != null)
					m_Pending.Add(new KeyValuePair<float, string>(m_ClipTimes[i], m_ClipMethods[i]));
			}
			// Stable: events at the same time keep the order given.
			List<KeyValuePair<float, string>> sorted = new List<KeyValuePair<float, string>>();
			foreach (KeyValuePair<float, string> e in m_Pending)
			{
				int at = sorted.Count;
				while (at > 0 && sorted[at - 1].Key > e.Key)
					at--;
				sorted.Insert(at, e);
			}
			m_Pending.Clear();
			m_Pending.AddRange(sorted);
			if (m_Pending.Count > 0 && !s_Playing.Contains(this))
				s_Playing.Add(this);
		}

		private void StopClip()
		{
			m_Pending.Clear();
			s_Playing.Remove(this);
		}

		internal override void HostEnabled()
		{
			base.HostEnabled();
			if (HasClip(StartKey))
				StartClip(StartKey);
		}

		internal override void HostDisabled()
		{
			base.HostDisabled();
			StopClip();
		}

		/// <summary>
		/// Each frame (called by the host): clips advance by dt scaled seconds and their due events
		/// are sent as messages to the animator's object.
		/// </summary>
		internal static void Tick(float dt)
		{
			foreach (Animator animator in s_Playing.ToArray())
			{
				if (animator == null || !animator.isActiveAndEnabled)
				{
					if ((object)animator != null)
						animator.m_Pending.Clear();
					s_Playing.Remove(animator);
					continue;
				}
				animator.m_Elapsed += dt;
				// An event may start another clip on this animator; its events due now fire too.
				while (animator.m_Pending.Count > 0 && animator.m_Pending[0].Key <= animator.m_Elapsed + 1e-4f)
				{
					string method = animator.m_Pending[0].Value;
					animator.m_Pending.RemoveAt(0);
					animator.gameObject.SendMessage(method);
					if (animator == null || !animator.isActiveAndEnabled)
						break;
				}
				if (animator.m_Pending.Count == 0)
					s_Playing.Remove(animator);
			}
		}
	}

	/// <summary>
	/// Legacy animation component: Play() starts its default clip (nothing to show here).
	/// </summary>
	public sealed class Animation : Behaviour
	{
		public bool Play()
		{
			return true;
		}
	}

	public sealed class ParticleSystem : Component
	{
		[SerializeField]
		internal float m_StartSpeed = 5f;

		public float startSpeed
		{
			get { return m_StartSpeed; }
			set { m_StartSpeed = value; }
		}

		public void Play()
		{
		}
	}
}

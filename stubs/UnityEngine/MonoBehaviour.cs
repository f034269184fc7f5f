// Stand-in for the Unity engine (UnityEngine): MonoBehaviour (coroutines, Invoke) and the calling of messages
// (Awake, Start, Update, OnTriggerEnter2D, animation events...) by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Starts a coroutine: it runs to its first yield at once.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutines.Start(this, routine, null);
		}

		/// <summary>Starts the most derived method of that name as a coroutine (StopCoroutine(name) can stop it).</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value != null ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Host.Log("Coroutine '" + methodName + "' couldn't be started on " + GetType().Name + ": no such coroutine");
				return null;
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null,
					m.GetParameters().Length == 1 ? new[] { value } : null, null);
			}
			catch (Exception e)
			{
				Messages.Report(e);
				return null;
			}
			return Coroutines.Start(this, routine, methodName);
		}

		/// <summary>Stops every coroutine of this behaviour started by that method name.</summary>
		public void StopCoroutine(string methodName)
		{
			Coroutines.Stop(this, methodName);
		}

		/// <summary>Calls the method of that name after time scaled seconds, if this behaviour still exists.</summary>
		public void Invoke(string methodName, float time)
		{
			Coroutines.AddInvoke(this, methodName, time);
		}
	}

	/// <summary>Finds and calls messages: the most derived method of the name, of any visibility.</summary>
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>
		/// The method of that name declared nearest the most derived type (a hidden base method is never found).
		/// Among that type's overloads, one taking argCount parameters is preferred, else one with none, else one with one.
		/// </summary>
		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
				return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo none = null, one = null;
				bool any = false;
				foreach (MethodInfo m in t.GetMethods(flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					any = true;
					int n = m.GetParameters().Length;
					if (n == 0 && none == null)
						none = m;
					else if (n == 1 && one == null)
						one = m;
				}
				if (any)
				{
					found = argCount == 1 ? (one ?? none) : (none ?? one);
					break;
				}
			}
			cache[key] = found;
			return found;
		}

		/// <summary>
		/// Calls the message on the behaviour, passing arg if the method takes one; an IEnumerator result runs as a coroutine.
		/// Exceptions are printed, not thrown. Returns whether a method was found.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = Find(target.GetType(), name, hasArg ? 1 : 0);
			if (m == null)
				return false;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				object value = arg;
				if (value == null && p.IsValueType)
					value = Activator.CreateInstance(p);
				args = new[] { value };
			}
			try
			{
				object result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
				IEnumerator routine = result as IEnumerator;
				if (routine != null && !target.destroyed)
					Coroutines.Start(target, routine, null);
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		/// <summary>Prints an exception caught inside a message, coroutine or invoke: type, message, top frame.</summary>
		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			string where = "";
			var trace = new System.Diagnostics.StackTrace(e, false);
			var frame = trace.FrameCount > 0 ? trace.GetFrame(0) : null;
			MethodBase method = frame != null ? frame.GetMethod() : null;
			if (method != null)
				where = " (at " + (method.DeclaringType != null ? method.DeclaringType.FullName + "." : "") + method.Name + ")";
			Host.Log(e.GetType().FullName + ": " + e.Message + where);
		}
	}
}

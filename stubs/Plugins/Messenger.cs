// Stand-in for the Messenger plugin (string-keyed events): keeps the listeners of each event.
using System;
using System.Collections.Generic;

public delegate void Callback();

public static class Messenger
{
	private static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddListener(string eventType, Callback handler)
	{
		Delegate d;
		eventTable.TryGetValue(eventType, out d);
		eventTable[eventType] = Delegate.Combine(d, handler);
	}

	public static void RemoveListener(string eventType, Callback handler)
	{
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d))
			return;
		d = Delegate.Remove(d, handler);
		if (d == null)
			eventTable.Remove(eventType);
		else
			eventTable[eventType] = d;
	}
}

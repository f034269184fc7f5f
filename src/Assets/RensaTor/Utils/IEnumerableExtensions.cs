/*
 * Extension methods that run an action on each item of a sequence in order; the second overload
 * also passes each item's zero-based position.
 */
using System;
using System.Collections.Generic;

namespace Assets.RensaTor.Utils
{
	public static class IEnumerableExtensions
	{
		public static void Each<T>(this IEnumerable<T> enumeration, Action<T> action)
		{
			foreach(var item in enumeration)
			{
				action(item);
			}
		}

		public static void Each<T>(this IEnumerable<T> enumeration, Action<T, int> action)
		{
			var i = 0;
			foreach (var item in enumeration) action(item, i++);
		}
	}
}

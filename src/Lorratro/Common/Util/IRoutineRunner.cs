/*
 * Wraps Unity's StartCoroutine so that any object implementing this interface can start a
 * coroutine.
 */
using System.Collections;
using UnityEngine;

namespace Lorratro.Common.Util
{
	public interface IRoutineRunner
	{
		Coroutine StartCoroutine(IEnumerator method);
	}
}

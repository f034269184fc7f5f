/*
 * Lets non-MonoBehaviour code run coroutines: after injection, PostConstruct adds a
 * RoutineRunnerBehaviour to the context view and StartCoroutine forwards to it. It is bound
 * cross-context as IRoutineRunner.
 */
using strange.extensions.context.api;
using strange.extensions.injector.api;
using System.Collections;
using UnityEngine;

namespace Lorratro.Common.Util
{
	[Implements(typeof(IRoutineRunner), InjectionBindingScope.CROSS_CONTEXT)]
	public class RoutineRunner : IRoutineRunner
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		private RoutineRunnerBehaviour runnerBehaviour;

		[PostConstruct]
		public void PostConstruct()
		{
			runnerBehaviour = contextView.AddComponent<RoutineRunnerBehaviour>();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return runnerBehaviour.StartCoroutine(routine);
		}
	}

	public class RoutineRunnerBehaviour : MonoBehaviour { }
}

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

		private RoutineRunnerBehaviour mb;

		[PostConstruct]
		public void PostConstruct()
		{
			// Runs after injection, so contextView is set; coroutines stop if that GameObject is
			// destroyed or deactivated.
			mb = contextView.AddComponent<RoutineRunnerBehaviour>();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return mb.StartCoroutine(routine);
		}
	}

	public class RoutineRunnerBehaviour : MonoBehaviour { }
}

/*
 * Creates the CodebreakerContext in Awake and starts it later in Start.
 */
using UnityEngine;
using Lorratro.Common;

using strange.extensions.context.impl;

namespace Lorratro.Codebreaker
{
	public class CodebreakerRoot : ContextView
	{
		void Awake()
		{
			context = new CodebreakerContext(this, true);
		}

		void Start()
		{
			context.Start ();
		}
	}
}

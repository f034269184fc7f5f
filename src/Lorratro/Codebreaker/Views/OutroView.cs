/*
 * Fires the "outroStartTrigger" Animator trigger and, through OnOutroFinished, re-dispatches the
 * end of the outro as outroFinishedSignal.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Lorratro.Codebreaker.Views
{
    public class OutroView : View
    {
		private Animator _anim;
		internal Signal outroFinishedSignal = new Signal();

		private void Awake()
		{
			_anim = GetComponent<Animator>();
		}

		internal void init()
		{
            
		}

		internal void PlayOutro()
		{
			_anim.SetTrigger("outroStartTrigger");
		}

		private void OnOutroFinished()
		{
			outroFinishedSignal.Dispatch();
		}
    }
}

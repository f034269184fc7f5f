/*
 * Starts the intro through an Animator trigger, and IntroAnimatonFinished re-dispatches the end of
 * the animation as introAnimationFinishedSignal for listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Views
{
    public class IntroView : View
    {
		private Animator _anim;
		internal Signal introAnimationFinishedSignal = new Signal();

		private void Awake()
		{
			_anim = GetComponent<Animator>();
		}

		internal void init()
		{
            
		}

		internal void PlayIntro()
		{
			_anim.SetTrigger("introStart_trigger");
		}

		private void IntroAnimatonFinished()
		{
			introAnimationFinishedSignal.Dispatch();
		}
    }
}

/*
 * Drives the Animator on the same GameObject: SetAlertLoop sets a looping bool parameter and
 * TriggerAlertFlash fires a one-shot trigger.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Lorratro.Codebreaker.Views
{
    public class AlertView : View
    {
		private Animator _anim;

		private void Awake()
		{
			_anim = GetComponent<Animator>();
		}

		internal void init()
		{

		}

		internal void SetAlertLoop(bool isOn)
		{
			_anim.SetBool("alertLoop_bool", isOn);
		}

		internal void TriggerAlertFlash()
		{
			_anim.SetTrigger("alertFlash_trigger");
		}
    }
}

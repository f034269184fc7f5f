/*
 * Counts down from the value given to SetCountdown in a coroutine, redrawing a Text as "00:SS"
 * every frame. IntervalUpdatedSignal fires each time another full interval has elapsed, and on
 * reaching zero the view clamps the timer, plays an expiry sound and dispatches
 * TimerExpiredSignal. StartTimer and StopTimer start and stop the coroutine by its method name, so
 * that string must match the method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace Lorratro.Codebreaker.Views
{
	public class TimerView : View
	{
		internal Signal TimerExpiredSignal = new Signal();
		internal Signal<float> IntervalUpdatedSignal= new Signal<float>();

		public Text _text;
		private Animator _anim;
		private AudioSource _countdownSoundLoop;
		private AudioSource _expireSound;

		private string _prefixTimeStr = "00:";

		private float _startingTime;
		private float _updateInterval;
		private float _lastUpdatedTime;
		private float _timer;

		private void Awake()
		{
			_text = GetComponent<Text>();
			_anim = GetComponent<Animator>();
			var audioSources = GetComponents<AudioSource>();
			_countdownSoundLoop = audioSources[0];
			_expireSound = audioSources[1];
		}

		internal void Init(float hintPenaltySeconds)
		{
			_timer = 0;
			// Must be set before the countdown runs, since an interval of zero would dispatch
			// IntervalUpdatedSignal on every frame.
			_updateInterval = 1f;
		}

		internal void SetCountdown(float seconds)
		{
			_startingTime = seconds;
			_timer = seconds;
			_lastUpdatedTime = seconds;
			UpdateText();
		}

		internal void StartTimer()
		{
			_countdownSoundLoop.volume = GameConstants.sfxVolume;
			_countdownSoundLoop.Play();
			StartCoroutine("Countdown");
		}

		internal void StopTimer()
		{
			_countdownSoundLoop.Stop();
			StopCoroutine("Countdown");
		}

		internal void SetSeconds(float seconds)
		{
			_timer = seconds;
		}

		private IEnumerator Countdown()
		{
			while (_timer > 0)
			{
				_timer -= Time.deltaTime;

				// inform listeners of a timer interval
				if (_timer + _updateInterval < _lastUpdatedTime)
				{
					// From 30 with an interval of 1, this fires once the timer drops below 29, say
					// at 28.98, and the next firing waits for it to drop below 27.98.
					_lastUpdatedTime = _timer;
					IntervalUpdatedSignal.Dispatch(_timer);
				}

				UpdateText();
				yield return null;
			}
			_timer = 0;
			_expireSound.volume = GameConstants.sfxVolume;
			_expireSound.Play();
			TimerExpiredSignal.Dispatch();
		}

		internal void UpdateText()
		{
			if (_text != null)
			{
				// The int cast truncates, so 9.7 shows "00:09" and 10.2 shows "00:10"; values of
				// 100 or more show three digits.
				if (_timer < 10) // show 2 digits
				{
					_prefixTimeStr = "00:0";
				}
				else
				{
					_prefixTimeStr = "00:";
				}
				_text.text = _prefixTimeStr + (int)_timer;
			}
		}

		internal void PlayPenaltyAnimation()
		{
			_anim.SetTrigger("timePenalty_trigger");
		}
	}
}

/*
 * Connects the timer view to the app's signals. The view gets the hint penalty once at
 * registration. Its expiry and per-interval ticks go out as TimerExpiredSignal and
 * UpdateTimerSignal. Reset, start, stop and TimerUpdated signals drive the view in return. The
 * displayed time is read from the minigame model's SecondsRemaining. Every listener added in
 * OnRegister has a matching removal in OnRemove.
 */
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Codebreaker.Views;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Lorratro.Codebreaker.Mediators
{
	public class TimerMediator : Mediator
	{
		// injections
		[Inject] public TimerView view { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public ResetTimerSignal resetTimerSignal { get; set; }
		[Inject] public StartTimerSignal startTimerSignal { get; set; }
		[Inject] public StopTimerSignal stopTimerSignal { get; set; }
		[Inject] public TimerUpdatedSignal timerUpdatedSignal { get; set; }
		[Inject] public UpdateTimerSignal updateTimerSignal { get; set; }
		[Inject] public TimerExpiredSignal timerExpiredSignal { get; set; }
		[Inject] public DemoFinishedSignal demoFinishedSignal { get; set; }

		public override void OnRegister()
		{
			// The penalty seconds reach the view only here, so later changes to HintPenaltySeconds
			// are not passed on by this mediator.
			view.Init(difficultyModel.HintPenaltySeconds);
			view.TimerExpiredSignal.AddListener(OnTimerFinished);
			view.IntervalUpdatedSignal.AddListener(OnIntervalUpdated);

			resetTimerSignal.AddListener(OnResetTimer);
			startTimerSignal.AddListener(OnStartTimer);
			stopTimerSignal.AddListener(OnStopTimer);
			timerUpdatedSignal.AddListener(OnTimerUpdated);

			demoFinishedSignal.AddListener(OnDemoFinished);
		}

		public override void OnRemove()
		{
			// Each removal mirrors an add in OnRegister; a missing one would leave a handler on a
			// signal after this mediator is removed.
			view.TimerExpiredSignal.RemoveListener(OnTimerFinished);
			view.IntervalUpdatedSignal.RemoveListener(OnIntervalUpdated);

			resetTimerSignal.RemoveListener(OnResetTimer);
			startTimerSignal.RemoveListener(OnStartTimer);
			stopTimerSignal.RemoveListener(OnStopTimer);
			timerUpdatedSignal.RemoveListener(OnTimerUpdated);

			demoFinishedSignal.RemoveListener(OnDemoFinished);
		}

		// handlers
		private void OnResetTimer()
		{
			// A reset uses the difficulty's starting countdown, not the model's remaining seconds.
			view.SetCountdown(difficultyModel.StartingCountdownSeconds);
		}

		private void OnTimerFinished()
		{
			timerExpiredSignal.Dispatch();
		}

		private void OnIntervalUpdated(float seconds)
		{
			// The view's interval seconds are passed on unchanged.
			updateTimerSignal.Dispatch(seconds);
		}

		private void OnStartTimer()
		{
			view.StartTimer();
		}
		
		private void OnStopTimer()
		{
			view.StopTimer();
		}
		
		private void OnTimerUpdated()
		{
			// The view shows whatever the model holds when the signal fires.
			view.SetSeconds(minigameModel.SecondsRemaining);
		}

		private void OnDemoFinished()
		{
			// play penalty animation
			if (minigameModel.State == GameStates.DEMO)
			{
				// The animation plays only while the state is still DEMO; in any other state a
				// finished demo shows nothing here.
				view.PlayPenaltyAnimation();
			}
		}
	}
}

/*
 * Mediators that connect Codebreaker views to game signals. Each one initialises its view and adds
 * its listeners in OnRegister, then removes the same listeners in OnRemove. The display shows the
 * whole code for a demo, but during recital it shows only the characters up to
 * CurrentSequenceIndex. The hint button is usable only while the remaining time exceeds the hint
 * penalty. Intro and outro views relay their animation-finished signals. The outro's finish
 * becomes GameOverSignal, which drives the strike indicators.
 */
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Codebreaker.Views;
using Lorratro.Game.Signals;
using strange.extensions.mediation.impl;

namespace Lorratro.Codebreaker.Mediators
{
	public class AlertMediator : Mediator
	{
		[Inject] public AlertView view { get; set;	}
		[Inject] public ITerminalModel terminalModel { get; set; }
		[Inject] public NewGameReadySignal newGameReadySignal { get; set; }
		[Inject] public HackFailedSignal hackFailedSignal { get; set; }

		public override void OnRegister ()
		{
			// The view is initialised before listeners are attached, so no handler runs against an
			// uninitialised view.
			view.init();

			newGameReadySignal.AddListener(OnNewGameReady);
			hackFailedSignal.AddListener(OnHackFailed);
		}

		public override void OnRemove ()
		{
			newGameReadySignal.RemoveListener(OnNewGameReady);
			hackFailedSignal.RemoveListener(OnHackFailed);
		}

		void OnNewGameReady ()
		{
			// The alert loops for a new game once 2 or more strikes have built up; with 0 or 1
			// strike it is switched off.
			if (terminalModel.NumStrikes >= 2)
			{
				view.SetAlertLoop(true);
			}
			else
			{
				view.SetAlertLoop(false);
			}

		}

		void OnHackFailed ()
		{
			view.TriggerAlertFlash();
		}
	}

	public class CodebreakerCameraMediator : Mediator
	{
		[Inject] public CodebreakerCameraView view { get; set;	}
		[Inject] public StartMinigameSignal startMinigameSignal { get; set; }
		[Inject] public EndMinigameSignal endMinigameSignal { get; set; }

		public override void OnRegister ()
		{
			UpdateListeners(true);

			view.init();
			// The canvas starts hidden and is shown only when StartMinigameSignal fires.
			view.canvas.SetActive(false);
		}
		
		public override void OnRemove ()
		{
			UpdateListeners(false);
		}

		void UpdateListeners (bool value)
		{
			if (value)
			{
				startMinigameSignal.AddListener(StartMinigame);
				endMinigameSignal.AddListener(EndMinigame);
			}
			else
			{
				startMinigameSignal.RemoveListener(StartMinigame);
				endMinigameSignal.RemoveListener(EndMinigame);
			}
		}

		void StartMinigame(int numStrikes)
		{
			// Camera and canvas are switched together; EndMinigame reverses both.
			view.camera.enabled = true;
			view.canvas.SetActive(true);
		}
		void EndMinigame(bool won)
		{
			view.camera.enabled = false;
			view.canvas.SetActive(false);
		}
	}

	public class DisplayMediator : Mediator
	{
		[Inject] public DisplayView view { get; set; }
		[Inject] public ITerminalModel codeModel { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public ShowDisplayCharacterSignal showDisplayCharacterSignal { get; set; }
		[Inject] public NewGameReadySignal newGameReadySignal { get; set; }
		[Inject] public StartDemoSignal startDemoSignal { get; set; }
		[Inject] public StartRecitalSignal startRecitalSignal { get; set; }
		

		public override void OnRegister ()
		{
			view.Init();

			showDisplayCharacterSignal.AddListener(OnShowDisplayCharacter);
			newGameReadySignal.AddListener(OnNewGameReady);
			startDemoSignal.AddListener(OnStartDemo);
			startRecitalSignal.AddListener(OnStartRecital);
			
		}
		
		public override void OnRemove ()
		{
			showDisplayCharacterSignal.RemoveListener(OnShowDisplayCharacter);
			newGameReadySignal.RemoveListener(OnNewGameReady);
			startDemoSignal.RemoveListener(OnStartDemo);
			startRecitalSignal.RemoveListener(OnStartRecital);
		}

		void OnShowDisplayCharacter (int characterIndex)
		{
			view.ShowCharacter(characterIndex);
		}

		void OnNewGameReady ()
		{
			view.HideCharacters();
		}

		void ShowCharacters (int numCharacters)
		{
			// The code-appear sound plays only while the state is SETUP.
			if (minigameModel.State == GameStates.SETUP)
			{
				view.PlayCodeAppearSound();
			}

			// This shows positions 0 up to numCharacters minus 1; a count of 0 shows nothing.
			for (int i = 0; i < numCharacters; i ++)
			{
				view.ShowCharacter(i);
			}
		}

		void OnStartDemo ()
		{
			ShowCharacters(codeModel.SequenceCharacterIndexes.Count);
		}

		void OnStartRecital ()
		{
			// Everything is hidden first, then only the first CurrentSequenceIndex characters are
			// shown again. For example, an index of 2 re-shows positions 0 and 1, and an index of
			// 0 leaves the display empty.
			view.HideCharacters();
			ShowCharacters(codeModel.CurrentSequenceIndex);
		}
	}

	public class HintMediator : Mediator
	{
		[Inject] public HintView view { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public EnableInputSignal enableInputSignal { get; set; }
		[Inject] public DisableInputSignal disableInputSignal { get; set; }
		[Inject] public TimerUpdatedSignal timerUpdatedSignal { get; set; }
		[Inject] public HintSelectedSignal hintSelectedSignal { get; set; }
		

		public override void OnRegister ()
		{
			view.Init();

			view.viewTappedSignal.AddListener(OnViewTapped);
			enableInputSignal.AddListener(OnEnableInput);
			disableInputSignal.AddListener(OnDisableInput);
			timerUpdatedSignal.AddListener(OnTimerUpdated);
		}
		
		public override void OnRemove ()
		{
			view.viewTappedSignal.RemoveListener(OnViewTapped);
			enableInputSignal.RemoveListener(OnEnableInput);
			disableInputSignal.RemoveListener(OnDisableInput);
			timerUpdatedSignal.RemoveListener(OnTimerUpdated);
		}

		void OnViewTapped ()
		{
			hintSelectedSignal.Dispatch();
		}
		
		void OnEnableInput ()
		{
			// The hint is enabled only when the time check passes; otherwise enabling input still
			// leaves it disabled.
			if(IsTimeSufficient())
			{
				view.SetInteractable(true);
			}
			else
			{
				view.SetInteractable(false);
			}
		}

		void OnDisableInput ()
		{
			view.SetInteractable(false);
		}

		void OnTimerUpdated ()
		{
			// Timer ticks can only disable the hint; it is re-enabled only through the
			// enable-input signal.
			if(!IsTimeSufficient ())
			{
				view.SetInteractable(false);
			}
		}

		bool IsTimeSufficient ()
		{
			// There is a 0.1 second margin. With a 5 second penalty, 5.0 seconds left gives 4.9 >
			// 5, which is false, so the hint is off. With 5.2 seconds left, 5.1 > 5 is true, so it
			// is on.
			return (minigameModel.SecondsRemaining - .1f) > difficultyModel.HintPenaltySeconds;
		}
	}

	public class IndicatorsMediator : Mediator
	{
		[Inject] public IndicatorsView view { get; set; }
		[Inject] public ITerminalModel terminalModel { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public NewGameReadySignal newGameReadySignal {get;set;}
		[Inject] public GameOverSignal gameOverSignal {get;set;}

		public override void OnRegister ()
		{
			view.Init();

			newGameReadySignal.AddListener(OnNewGameReady);
			gameOverSignal.AddListener(OnGameOver);
		}
		
		public override void OnRemove ()
		{
			newGameReadySignal.RemoveListener(OnNewGameReady);
			gameOverSignal.RemoveListener(OnGameOver);
		}

		void OnNewGameReady ()
		{
			// The indicators are set from the strike count stored on the terminal model at each
			// new game.
			view.SetStrikeIndicators(terminalModel.NumStrikes);
		}

		void OnGameOver ()
		{
			// A new strike is animated only if the game ended in FAIL.
			if(minigameModel.State == GameStates.FAIL)
			{
				view.ShowNewStrike(terminalModel.NumStrikes);
			}
		}
	}

	public class IntroMediator : Mediator
	{
		[Inject] public IntroView view { get; set;	}
		[Inject] public PlayIntroSignal playIntroSignal { get; set; }
		[Inject] public IntroFinishedSignal introFinishedSignal { get; set; }

		public override void OnRegister ()
		{
			view.init();
			playIntroSignal.AddListener(OnPlayIntro);
			view.introAnimationFinishedSignal.AddListener (OnIntroAnimationFinished);
		}
		
		public override void OnRemove ()
		{
			playIntroSignal.RemoveListener(OnPlayIntro);
			view.introAnimationFinishedSignal.RemoveListener (OnIntroAnimationFinished);
		}

		void OnPlayIntro ()
		{
			view.PlayIntro();
		}

		void OnIntroAnimationFinished ()
		{
			introFinishedSignal.Dispatch();
		}
	}

	public class KeypadMediator : Mediator
	{
		[Inject] public KeypadView view { get; set; }
		[Inject] public EnableInputSignal enableInputSignal { get; set; }
		[Inject] public DisableInputSignal disableInputSignal { get; set; }
		[Inject] public KeypadPressedSignal keypadPressedSignal { get; set; }
		[Inject] public InputEvaluatedSignal inputEvaluatedSignal { get; set; }
		
		public override void OnRegister ()
		{
			view.Init();

			view.viewButtonPressedSignal.AddListener (OnViewButtonPressed);
			enableInputSignal.AddListener (OnEnableInput);
			disableInputSignal.AddListener (OnDisableInput);
			inputEvaluatedSignal.AddListener (OnInputEvaluated);
		}
		
		public override void OnRemove ()
		{
			view.viewButtonPressedSignal.RemoveListener (OnViewButtonPressed);
			enableInputSignal.RemoveListener (OnEnableInput);
			disableInputSignal.RemoveListener (OnDisableInput);
			inputEvaluatedSignal.RemoveListener (OnInputEvaluated);
		}

		void OnEnableInput ()
		{
			view.ToggleButtons (true);
		}

		void OnDisableInput ()
		{
			view.ToggleButtons (false);
		}

		void OnViewButtonPressed (int index)
		{
			// The pressed button's index is forwarded as the keypad signal's payload.
			keypadPressedSignal.Dispatch (index);
		}

		void OnInputEvaluated (bool isGoodInput)
		{
			// Button audio waits for the evaluation result, so the sound reflects whether the
			// input was good.
			view.PlayButtonPressedAudio (isGoodInput);
		}
	}

	public class OutroMediator : Mediator
	{
		[Inject] public OutroView view { get; set;	}
		[Inject] public PlayOutroSignal playOutroSignal { get; set; }
		[Inject] public GameOverSignal gameOverSignal {get;set;}

		public override void OnRegister ()
		{
			view.init();
			playOutroSignal.AddListener(OnPlayOutro);
			view.outroFinishedSignal.AddListener (OnOutroFinished);
		}
		
		public override void OnRemove ()
		{
			playOutroSignal.RemoveListener(OnPlayOutro);
			view.outroFinishedSignal.RemoveListener (OnOutroFinished);
		}

		void OnPlayOutro ()
		{
			view.PlayOutro();
		}

		void OnOutroFinished ()
		{
			// The outro's end dispatches GameOverSignal, which IndicatorsMediator uses to show a
			// new strike.
			gameOverSignal.Dispatch();
		}
	}
}

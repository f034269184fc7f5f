/*
 * Wires the Codebreaker minigame for StrangeIoC. Models and signals are bound as singletons, views
 * are bound to mediators and signals are bound to commands. On startup, StartSignal runs
 * CodebreakerStartCommand, whose CodebreakerStartedSignal runs the load chain. NewGameSignal then
 * runs the setup chain. When this is the first context, it also binds shared services and signals,
 * and it starts the game as soon as GameLoadedSignal fires. postBindings registers the scene's
 * display, keypad and hint views under their names.
 */
using UnityEngine;
using Lorratro.Common;
using strange.extensions.mediation.api;

using Lorratro.Codebreaker.Controllers;
using Lorratro.Codebreaker.Mediators;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Views;
using Lorratro.Common.Util;
using Lorratro.Common.Signals;
using Lorratro.Game.Signals;

using strange.extensions.context.impl;
using Lorratro.Codebreaker.Signals;

namespace Lorratro.Codebreaker
{
	public class CodebreakerContext : SignalContext 
	{
		public CodebreakerContext(MonoBehaviour view, bool autoStartup) : base (view, autoStartup)
		{
		}
		
		///Bind your dependencies here
		protected override void mapBindings()
		{
			base.mapBindings ();

			// These bindings are made only when this context was the first one created, which
			// means it is running without an enclosing context.
			if (Context.firstContext == this)
			{
				injectionBinder.Bind<IRoutineRunner>().To<RoutineRunner>();
				injectionBinder.Bind<StartMinigameSignal>().ToSingleton();
				injectionBinder.Bind<EndMinigameSignal>().ToSingleton();
				// The load commands inject these three; GameModel injects ExitAlertSignal.
				injectionBinder.Bind<Lorratro.Main.Model.ILevelModel>().To<Lorratro.Main.Model.LevelModel>().ToSingleton();
				injectionBinder.Bind<Lorratro.Game.Model.IGame>().To<Lorratro.Game.Model.GameModel>().ToSingleton();
				injectionBinder.Bind<LevelsReadySignal>().ToSingleton();
				injectionBinder.Bind<ExitAlertSignal>().ToSingleton();
			}

			// Singleton bindings give every command and mediator in this context the same instance
			// of each model, so state written by one command is seen by the next.
			injectionBinder.Bind<IConfigModel>().To<ConfigModel>().ToSingleton();
			injectionBinder.Bind<IMinigameModel>().To<MinigameModel>().ToSingleton();
			injectionBinder.Bind<IDifficultyModel>().To<DifficultyModel>().ToSingleton();
			injectionBinder.Bind<ITerminalModel>().To<TerminalModel>().ToSingleton();
			
			injectionBinder.Bind<NewGameReadySignal>().ToSingleton();

			injectionBinder.Bind<PlayIntroSignal>().ToSingleton();
			injectionBinder.Bind<IntroFinishedSignal>().ToSingleton();
			injectionBinder.Bind<PlayOutroSignal>().ToSingleton();

			injectionBinder.Bind<ShowDisplayCharacterSignal>().ToSingleton();
			injectionBinder.Bind<ResetTimerSignal>().ToSingleton();
			injectionBinder.Bind<StartTimerSignal>().ToSingleton();
			injectionBinder.Bind<StopTimerSignal>().ToSingleton();
			injectionBinder.Bind<TimerUpdatedSignal>().ToSingleton();
			injectionBinder.Bind<EnableInputSignal>().ToSingleton();
			injectionBinder.Bind<DisableInputSignal>().ToSingleton();
			injectionBinder.Bind<InputEvaluatedSignal>().ToSingleton();
			injectionBinder.Bind<GameLoadedSignal>().ToSingleton();

			// If the game is in standalone mode, load the game immediately
			if(Context.firstContext == this)
			{
				// In standalone mode, GameLoadedSignal triggers StartMinigameStandaloneCommand, so
				// play begins as soon as loading ends.
				commandBinder.Bind<GameLoadedSignal>().To<StartMinigameStandaloneCommand>();
			}

			// CrossContext lets other contexts dispatch NewGameSignal to start a game here. It is
			// unbound again in OnRemove.
			injectionBinder.Bind<NewGameSignal>().ToSingleton().CrossContext();

			mediationBinder.Bind<DisplayView>().To<DisplayMediator>();
			mediationBinder.Bind<TimerView>().To<TimerMediator>();
			mediationBinder.Bind<IndicatorsView>().To<IndicatorsMediator>();
			mediationBinder.Bind<HintView>().To<HintMediator>();
			mediationBinder.Bind<KeypadView>().To<KeypadMediator>();
			mediationBinder.Bind<CodebreakerCameraView>().To<CodebreakerCameraMediator>();
			mediationBinder.Bind<IntroView>().To<IntroMediator>();
			mediationBinder.Bind<AlertView>().To<AlertMediator>();
			mediationBinder.Bind<OutroView>().To<OutroMediator>();

			// Once removes the binding after its first dispatch, so startup runs a single time per
			// context.
			commandBinder.Bind<StartSignal>().To<CodebreakerStartCommand>().Once();
			// InSequence runs the load commands in the listed order, and each one waits for the
			// previous to finish (a retained command holds the chain until it is released).
			// LoadGameCommand therefore runs only after every model and the character views are
			// loaded.
			commandBinder.Bind<CodebreakerStartedSignal>()
					.To<LoadConfigModelCommand>()
					.To<LoadMinigameModelCommand>()
					.To<LoadDifficultyModelCommand>()
					.To<LoadTerminalModelCommand>()
					.To<LoadCharacterViewsCommand>()
					.To<LoadGameCommand>()
					.InSequence()
					.Once();

			// There is no Once here, so the chain runs on every new game.
			// GenerateCodeSequenceCommand reads NumInputs from the terminal model, so it must
			// follow SetupTerminalModelFromIdCommand.
			commandBinder.Bind<NewGameSignal>()
					.To<SetupNewGameCommand>()
					.To<SetupTerminalModelFromIdCommand>()
					.To<GenerateCodeSequenceCommand>()
					.To<SetupViewsCommand>()
					.To<GameSetupFinishedCommand>()
					.InSequence();
			
			commandBinder.Bind<StartDemoSignal>().To<StartDemoCommand>();
			commandBinder.Bind<DemoFinishedSignal>().To<DemoFinishedCommand>();
			commandBinder.Bind<IntroFinishedSignal>().To<IntroFinishedCommand>();
			commandBinder.Bind<StartRecitalSignal>().To<StartRecitalCommand>();
			commandBinder.Bind<UpdateTimerSignal>().To<UpdateTimerCommand>();
			commandBinder.Bind<TimerExpiredSignal>().To<TimerExpiredCommand>();
			commandBinder.Bind<HintSelectedSignal>().To<HintSelectedCommand>();
			commandBinder.Bind<KeypadPressedSignal>().To<KeypadPressedCommand>();
			commandBinder.Bind<HackSuccessfulSignal>().To<HackSuccessfulCommand>();
			commandBinder.Bind<HackFailedSignal>().To<HackFailedCommand>();
			// Without InSequence, both commands start on the same dispatch in the listed order,
			// and the second does not wait for the first to finish.
			commandBinder.Bind<GameOverSignal>()
					.To<SaveTerminalModelCommand>()
					.To<GameOverCommand>();
			commandBinder.Bind<AIRoundInputSignal>().To<AIRoundInputCommand>();
		}

		protected override void postBindings ()
		{
			// The views are found among the context view's children and bound by name, so commands
			// can inject these specific instances.
			DisplayView displayView = (contextView as GameObject).GetComponentInChildren<DisplayView>();
			injectionBinder.Bind<DisplayView>().ToValue(displayView).ToName(GameElements.DISPLAY);
			
			KeypadView keypadView = (contextView as GameObject).GetComponentInChildren<KeypadView> ();
			injectionBinder.Bind<KeypadView>().ToValue(keypadView).ToName(GameElements.KEYPAD);
			
			HintView hintView = (contextView as GameObject).GetComponentInChildren<HintView>();
			injectionBinder.Bind<HintView>().ToValue(hintView).ToName(GameElements.HINT_BUTTON);

			base.postBindings();
		}

		public override void OnRemove()
		{
			base.OnRemove();

			// Removes the cross-context signal and the routine runner binding when the context is
			// torn down.
			injectionBinder.Unbind<NewGameSignal>();
			injectionBinder.Unbind<IRoutineRunner>();
		}
	}
}

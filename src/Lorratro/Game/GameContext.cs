/*
 * Wires the game scene with StrangeIoC. It sets which views get which mediators, which models and
 * signals are shared singletons, and which signals run which commands. Injection bindings are
 * marked CrossContext, so the game model and signals are the same instances in every context
 * joined to this one. That is how separately loaded scenes share one IGame. OnRemove unbinds those
 * injection bindings again after the base cleanup.
 */
using strange.extensions.context.impl;
using Lorratro.Game.Signals;
using Lorratro.Common;
using Lorratro.Common.Signals;
using UnityEngine;
using Lorratro.Game.Controllers;
using Lorratro.Game.Mediators.Global;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Model;
using Lorratro.Game.Mediators.Characters.AI;
using Lorratro.Game.Views.Characters.AI;
using Lorratro.Main.Model;
using Lorratro.Game.Mediators.Characters.Players;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Mediators.Characters.Players.Gadgets;
using Lorratro.Game.Views.Characters.Players.Gadgets;
using Lorratro.Game.Mediators.Characters.Shared;
using Lorratro.Game.Views.Characters.Shared;
using Lorratro.Menu.Mediators;
using Lorratro.Menu.Views;

namespace Lorratro.Game {

    public class GameContext : SignalContext
    {
        public GameContext() 
            : base() 
        {
            
        }

        /// <summary>
        /// Passes the root view and the autoStartup flag to SignalContext unchanged.
        /// </summary>
        public GameContext (MonoBehaviour view, bool autoStartup) 
            : base(view, autoStartup) 
        {
            
        }

        protected override void mapBindings()
        {
            // Once removes this binding after the first StartSignal, so GameStartCommand loads the
            // level and counts this scene a single time.
            commandBinder.Bind<StartSignal>().To<GameStartCommand>().Once();

            // Each mediation binding creates the matching mediator for every instance of that view
            // class that registers in this context.
            mediationBinder.Bind<GameUIView>().To<GameUIMediator>();
            mediationBinder.Bind<PauseView>().To<PauseMediator>();

            mediationBinder.Bind<TutorialView>().To<TutorialMediator>();

            mediationBinder.Bind<WinScreenView>().To<WinScreenMediator>();
            mediationBinder.Bind<LoseScreenView>().To<LoseScreenMediator>();

            mediationBinder.Bind<CameraView>().To<CameraMediator>();
            mediationBinder.Bind<AlertOverlayView>().To<AlertOverlayMediator>();

            mediationBinder.Bind<GadgetButtonView>().To<GadgetButtonMediator>();

            mediationBinder.Bind<CutsceneView>().To<CutsceneMediator>();

            // One GameModel backs every IGame injection, so commands share scenesLoaded,
            // minigameFails, levelData and stars through it.
            injectionBinder.Bind<IGame>().To<GameModel>().ToSingleton().CrossContext();

            // Signals are singletons, so the instance a mediator listens on is the same one that
            // commands and other mediators dispatch.
            injectionBinder.Bind<LevelsReadySignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<LevelLoadedSignal>().ToSingleton().CrossContext();


            injectionBinder.Bind<ShowHeadHunterSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<EquipGadgetSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GadgetUsedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GoalClickedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GoalReachedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<EnterAlertSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ExitAlertSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerSpottedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<EnterVentSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ExitVentSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<SoundAlarmSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<StartHackingSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<StartMinigameSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EndMinigameSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<StartCutsceneSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CutsceneEndedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<LevelCompletedSignal>().ToSingleton().CrossContext();

            // Each dispatch creates a new command, and the signal's arguments, such as the strike
            // count or the won flag, are injected into it.
            commandBinder.Bind<SoundAlarmSignal>().To<SoundAlarmCommand>();
            commandBinder.Bind<StartMinigameSignal>().To<StartMinigameCommand>();
            commandBinder.Bind<GoalReachedSignal>().To<GoalReachedCommand>();
            commandBinder.Bind<EndMinigameSignal>().To<EndMinigameCommand>();

            // StartCutsceneSignal comes from GameReadyCommand or GoalReachedCommand, and
            // CutsceneEndedCommand then loads or completes the level.
            commandBinder.Bind<StartCutsceneSignal>().To<StartCutsceneCommand>();
            commandBinder.Bind<CutsceneEndedSignal>().To<CutsceneEndedCommand>();

            // GameStartCommand fires LevelsReadySignal after counting three scenes, and
            // GameReadyCommand then opens the level.
            commandBinder.Bind<LevelsReadySignal>().To<GameReadyCommand>();
            
        }

        public override void OnRemove()
        {
            // Base cleanup runs first, then all twenty injection bindings made in mapBindings are
            // removed.
            base.OnRemove();
            injectionBinder.Unbind<IGame>();


            injectionBinder.Unbind<LevelsReadySignal>();
            injectionBinder.Unbind<LevelLoadedSignal>();

            injectionBinder.Unbind<ShowHeadHunterSignal>();

            injectionBinder.Unbind<EquipGadgetSignal>();
            injectionBinder.Unbind<GadgetUsedSignal>();
            injectionBinder.Unbind<GoalClickedSignal>();
            injectionBinder.Unbind<GoalReachedSignal>();

            injectionBinder.Unbind<EnterAlertSignal>();
            injectionBinder.Unbind<ExitAlertSignal>();
            injectionBinder.Unbind<PlayerSpottedSignal>();

            injectionBinder.Unbind<EnterVentSignal>();
            injectionBinder.Unbind<ExitVentSignal>();

            injectionBinder.Unbind<SoundAlarmSignal>();

            injectionBinder.Unbind<StartHackingSignal>();
            injectionBinder.Unbind<StartMinigameSignal>();
            injectionBinder.Unbind<EndMinigameSignal>();

            injectionBinder.Unbind<StartCutsceneSignal>();
            injectionBinder.Unbind<CutsceneEndedSignal>();

            injectionBinder.Unbind<LevelCompletedSignal>();
        }
    }
}

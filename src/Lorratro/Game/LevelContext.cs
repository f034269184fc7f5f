/*
 * Maps each view type in a level scene to the mediator that the context attaches to that view, and
 * binds the start signal to a game-start command that runs once. No models or signals are bound
 * here, so this context injects the cross-context bindings made earlier by MainContext.
 */
using UnityEngine;
using Lorratro.Common;
using Lorratro.Common.Signals;
using Lorratro.Game.Controllers;
using Lorratro.Game.Mediators.Characters.AI;
using Lorratro.Game.Mediators.Characters.Players;
using Lorratro.Game.Mediators.Characters.Players.Gadgets;
using Lorratro.Game.Mediators.Characters.Shared;
using Lorratro.Game.Mediators.Objects;
using Lorratro.Game.Views.Characters.AI;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Characters.Players.Gadgets;
using Lorratro.Game.Views.Characters.Shared;
using Lorratro.Game.Views.Objects;

namespace Lorratro.Game {

    /// <summary>
    /// Wires a level scene's characters and objects; the models and signals they share come from
    /// the game and main contexts.
    /// </summary>
    public class LevelContext : SignalContext
    {
        /// <summary>
        /// LevelRoot builds this context in Awake with autoStartup true, then calls Start on it
        /// from its own Start.
        /// </summary>
        public LevelContext(MonoBehaviour view, bool autoStartup)
            : base(view, autoStartup)
        {

        }

        /// <summary>
        /// Runs while the context starts up. Each mediationBinder line pairs a view type with the
        /// mediator created for every registered instance of that view.
        /// </summary>
        protected override void mapBindings()
        {
            // Counts the level scene towards the three that start play.
            commandBinder.Bind<StartSignal>().To<GameStartCommand>().Once();

            // Views belonging to the player: the body, its audio and the grenade.
            mediationBinder.Bind<PlayerView>().To<PlayerMediator>();
            mediationBinder.Bind<PlayerAudioView>().To<PlayerAudioMediator>();
            mediationBinder.Bind<GrenadeView>().To<GrenadeMediator>();

            // Views belonging to enemies. A view type left out here gets no mediator at all.
            mediationBinder.Bind<BodyView>().To<BodyMediator>();
            mediationBinder.Bind<EyesView>().To<EyesMediator>();
            mediationBinder.Bind<AIAudioView>().To<AIAudioMediator>();
            mediationBinder.Bind<SentryView>().To<SentryMediator>();
            mediationBinder.Bind<StationaryView>().To<StationaryMediator>();
            mediationBinder.Bind<SecurityCameraView>().To<SecurityCameraMediator>();

            // Views belonging to the level's objects. The names on both sides must stay the same
            // as the declared types, or this will not compile.
            mediationBinder.Bind<ButtonView>().To<ButtonMediator>();
            mediationBinder.Bind<DoorView>().To<DoorMediator>();
            mediationBinder.Bind<ExitDoorView>().To<ExitDoorMediator>();
            mediationBinder.Bind<ExitTerminalView>().To<ExitTerminalMediator>();
            mediationBinder.Bind<FloorTrapView>().To<FloorTrapMediators>();
            mediationBinder.Bind<LaserView>().To<LaserMediator>();
            mediationBinder.Bind<LadderView>().To<LadderMediator>();
            mediationBinder.Bind<DisapearingPlatformView>().To<DisapearingPlatformMediator>();
            mediationBinder.Bind<TutorialButtonView>().To<TutorialButtonMediator>();
            // VentView ignores clicks until its PlayerExit is called, so vents can be entered
            // again only if PlayerExit is called on the vent.
            mediationBinder.Bind<VentView>().To<VentMediator>();
        }
    }
}

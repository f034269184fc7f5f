/*
 * Binds the player and level models and the shared signals as CrossContext singletons, so contexts
 * created later, such as LevelContext, inject the same instances. It also routes each signal to
 * its command. MainRoot builds this context in Awake and starts it straight away.
 */
using UnityEngine;
using Lorratro.Common;
using Lorratro.Common.Signals;
using Lorratro.Main.Controllers;
using Lorratro.Main.Model;
using Lorratro.Main.Signals;

namespace Lorratro.Main
{
	/// <summary>
	/// The first context. It lives through every scene load and owns the player and level models
	/// and the signals that the later scenes share.
	/// </summary>
	public class MainContext : SignalContext
	{
		public MainContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup)
		{
		}

		protected override void mapBindings()
		{
			// Singletons: the values MainStartCommand loads are the same objects the toggle
			// commands change and SaveDataCommand writes.
			injectionBinder.Bind<ILevelModel>().To<LevelModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IPlayerModel>().To<PlayerModel>().ToSingleton().CrossContext();

			// Bound for injection so other classes can dispatch the same instances that the
			// commands below listen on.
			injectionBinder.Bind<LoadLevelSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SaveDataSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ToggleMusicSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ToggleSFXSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ToggleCaptionsSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowTutorialSignal>().ToSingleton().CrossContext();

			// Once: MainStartCommand runs only for the first StartSignal.
			commandBinder.Bind<StartSignal>().To<MainStartCommand>().Once();
			commandBinder.Bind<LoadLevelSignal>().To<LoadLevelCommand>();
			commandBinder.Bind<SaveDataSignal>().To<SaveDataCommand>();
			commandBinder.Bind<ToggleMusicSignal>().To<ToggleMusicCommand>();
			commandBinder.Bind<ToggleSFXSignal>().To<ToggleSFXCommand>();
			commandBinder.Bind<ToggleCaptionsSignal>().To<ToggleCaptionsCommand>();
		}
	}
}

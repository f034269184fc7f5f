/*
 * Flips the caption setting on the shared player model, then dispatches SaveDataSignal so
 * SaveDataCommand writes it to PlayerPrefs straight away.
 */
using strange.extensions.command.impl;
using Lorratro.Main.Model;
using Lorratro.Main.Signals;

namespace Lorratro.Main.Controllers
{
	public class ToggleCaptionsCommand : Command
	{
		[Inject] public IPlayerModel playerModel { get; set; }
		[Inject] public SaveDataSignal saveDataSignal { get; set; }

		public override void Execute()
		{
			playerModel.captionsOn = !playerModel.captionsOn;
			saveDataSignal.Dispatch();
		}
	}
}

/*
 * Flips the sound-effect mute and sets GameConstants.sfxVolume to 0 when muted or 1 when not. It
 * then saves through SaveDataSignal.
 */
using strange.extensions.command.impl;
using Lorratro.Main.Model;
using Lorratro.Main.Signals;

namespace Lorratro.Main.Controllers
{
	public class ToggleSFXCommand : Command
	{
		[Inject] public IPlayerModel playerModel { get; set; }
		[Inject] public SaveDataSignal saveDataSignal { get; set; }

		public override void Execute()
		{
			playerModel.sfxMuted = !playerModel.sfxMuted;
			GameConstants.sfxVolume = playerModel.sfxMuted ? 0 : 1;
			saveDataSignal.Dispatch();
		}
	}
}

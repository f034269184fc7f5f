using strange.extensions.command.impl;
using Lorratro.Main.Model;
using Lorratro.Main.Signals;

namespace Lorratro.Main.Controllers
{
	/// <summary>
	/// Runs after the signal's listeners, so GameUIView.ToggleMusic still sees the old volume.
	/// </summary>
	public class ToggleMusicCommand : Command
	{
		[Inject] public IPlayerModel playerModel { get; set; }
		[Inject] public SaveDataSignal saveDataSignal { get; set; }

		public override void Execute()
		{
			playerModel.musicMuted = !playerModel.musicMuted;
			GameConstants.musicVolume = playerModel.musicMuted ? 0 : 1;
			saveDataSignal.Dispatch();
		}
	}
}

/*
 * Writes every field of the player model to PlayerPrefs under the keys MainStartCommand reads
 * back, then saves to disk. The toggle commands dispatch SaveDataSignal after each change.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Lorratro.Main.Constants;
using Lorratro.Main.Model;

namespace Lorratro.Main.Controllers
{
	public class SaveDataCommand : Command
	{
		[Inject] public IPlayerModel playerModel { get; set; }

		public override void Execute()
		{
			PlayerPrefs.SetInt(PlayerPrefsKeys.LEVEL_UNLOCKED, playerModel.levelUnlocked);
			// One key per slot: levelStars0 through levelStars23 for the 24 slots.
			for (int i = 0; i < playerModel.levelStars.Count; i++)
			{
				PlayerPrefs.SetInt(PlayerPrefsKeys.LEVEL_STARS + i, playerModel.levelStars[i]);
			}
			PlayerPrefs.SetInt(PlayerPrefsKeys.MUSIC_MUTED, playerModel.musicMuted ? 1 : 0);
			PlayerPrefs.SetInt(PlayerPrefsKeys.SFX_MUTED, playerModel.sfxMuted ? 1 : 0);
			PlayerPrefs.SetInt(PlayerPrefsKeys.CAPTIONS_ON, playerModel.captionsOn ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
}

using UnityEngine;
using strange.extensions.command.impl;
using Lorratro.Main.Constants;
using Lorratro.Main.Model;
using Lorratro.Main.Signals;

namespace Lorratro.Main.Controllers
{
	/// <summary>
	/// Reads the saved progress and settings, then opens the newest unlocked level.
	/// </summary>
	public class MainStartCommand : Command
	{
		[Inject] public IPlayerModel playerModel { get; set; }
		[Inject] public ILevelModel levelModel { get; set; }
		[Inject] public LoadLevelSignal loadLevelSignal { get; set; }

		public override void Execute()
		{
			playerModel.levelUnlocked = PlayerPrefs.GetInt(PlayerPrefsKeys.LEVEL_UNLOCKED, 0);
			for (int i = 0; i < playerModel.levelStars.Count; i++)
			{
				playerModel.levelStars[i] = PlayerPrefs.GetInt(PlayerPrefsKeys.LEVEL_STARS + i, 0);
			}
			playerModel.musicMuted = PlayerPrefs.GetInt(PlayerPrefsKeys.MUSIC_MUTED, 0) == 1;
			playerModel.sfxMuted = PlayerPrefs.GetInt(PlayerPrefsKeys.SFX_MUTED, 0) == 1;
			playerModel.captionsOn = PlayerPrefs.GetInt(PlayerPrefsKeys.CAPTIONS_ON, 1) == 1;

			GameConstants.musicVolume = playerModel.musicMuted ? 0 : 1;
			GameConstants.sfxVolume = playerModel.sfxMuted ? 0 : 1;

			// After the last level is cleared, levelUnlocked is one past it, so the last level
			// opens again.
			levelModel.currentLevel = System.Math.Min(playerModel.levelUnlocked, playerModel.levelStars.Count - 1);
			loadLevelSignal.Dispatch(new int[] { UnityConstants.Scenes.MainGame, -1, UnityConstants.Scenes.Minigame }, new string[] { string.Empty, "Level " + (levelModel.currentLevel + 1), string.Empty });
		}
	}
}

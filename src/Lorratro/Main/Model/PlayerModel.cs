using System.Collections.Generic;

namespace Lorratro.Main.Model
{
	/// <summary>
	/// levelUnlocked counts the levels cleared, so it is also the index of the newest unlocked
	/// level; levelStars has a slot for each of the 24 levels.
	/// </summary>
	public class PlayerModel : IPlayerModel
	{
		public const int LEVEL_COUNT = 24;

		public int levelUnlocked { get; set; }
		public List<int> levelStars { get; set; }
		public bool musicMuted { get; set; }
		public bool sfxMuted { get; set; }
		public bool captionsOn { get; set; }

		public PlayerModel()
		{
			levelStars = new List<int>(new int[LEVEL_COUNT]);
			captionsOn = true;
		}
	}
}

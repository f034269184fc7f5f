/*
 * Holds the player's progress, which is the highest unlocked level and the stars for each level,
 * along with settings for muting music and sound effects and for turning captions on.
 */
using System.Collections.Generic;

namespace Lorratro.Main.Model
{
	public interface IPlayerModel
	{
		int levelUnlocked { get; set; }
		List<int> levelStars { get; set; }
		bool musicMuted { get; set; }
		bool sfxMuted { get; set; }
		bool captionsOn { get; set; }
	}
}

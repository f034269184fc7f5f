namespace Lorratro.Main.Constants
{
	/// <summary>
	/// PlayerPrefs keys of the saved progress and settings. LEVEL_STARS is followed by the
	/// zero-based level index ("levelStars0" is Level 1). Flags are stored as 1 or 0.
	/// </summary>
	public static class PlayerPrefsKeys
	{
		public const string LEVEL_UNLOCKED = "levelUnlocked";
		public const string LEVEL_STARS = "levelStars";
		public const string MUSIC_MUTED = "musicMuted";
		public const string SFX_MUTED = "sfxMuted";
		public const string CAPTIONS_ON = "captionsOn";
	}
}

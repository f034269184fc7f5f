/// <summary>
/// Settings read everywhere: the level clock switch, and the sound-effect and music volumes
/// (1 on, 0 off).
/// </summary>
public static class GameConstants
{
	public static bool enableTimer = true;
	public static float sfxVolume = 1;
	public static float musicVolume = 1;
}

namespace Lorratro.Main.Model
{
	/// <summary>
	/// currentLevel is zero based: 0 is "Level 1".
	/// </summary>
	public class LevelModel : ILevelModel
	{
		public int currentLevel { get; set; }
	}
}

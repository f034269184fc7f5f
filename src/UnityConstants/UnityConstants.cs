/*
 * Mirrors the project's Unity layer, scene and sorting-layer settings as integer constants that
 * are fixed at compile time.
 */
namespace UnityConstants
{
	public static class Layers
	{
		/// <summary>
		/// Layer indices 3, 6 and 7 have no entry, so the numbering here has gaps.
		/// </summary>
		public const int Default = 0;
		public const int TransparentFX = 1;
		public const int Ignore_Raycast = 2;
		public const int Water = 4;
		public const int UI = 5;
		public const int ShadowLayer = 8;
		public const int Ground = 9;
		public const int Interactable = 10;
		public const int Obstacle = 11;
		public const int Player = 12;
		public const int Enemy = 13;

		/// <summary>
		/// Each mask is 1 shifted left by its layer's index, so GroundMask is 1 &lt;&lt; 9, which
		/// is 512. Masks combine with |, so GroundMask | ObstacleMask is 512 + 2048, which is 2560.
		/// </summary>
		public const int DefaultMask = 1 << 0;
		public const int TransparentFXMask = 1 << 1;
		public const int Ignore_RaycastMask = 1 << 2;
		public const int WaterMask = 1 << 4;
		public const int UIMask = 1 << 5;
		public const int ShadowLayerMask = 1 << 8;
		public const int GroundMask = 1 << 9;
		public const int InteractableMask = 1 << 10;
		public const int ObstacleMask = 1 << 11;
		public const int PlayerMask = 1 << 12;
		public const int EnemyMask = 1 << 13;
	}

	/// <summary>
	/// These are scene build indices. Level_9 has index 12 and Level_8 has index 13, so a scene
	/// index can't be found by adding a fixed offset to the level number.
	/// </summary>
	public static class Scenes
	{
		public const int Main = 0;
		public const int LoadScene = 1;
		public const int MainMenu = 2;
		public const int MainGame = 3;
		public const int Minigame = 4;
		public const int Level_1 = 5;
		public const int Level_2 = 6;
		public const int Level_3 = 7;
		public const int Level_4 = 8;
		public const int Level_5 = 9;
		public const int Level_6 = 10;
		public const int Level_7 = 11;
		public const int Level_9 = 12;
		public const int Level_8 = 13;
		public const int Level_10 = 14;
		public const int Level_11 = 15;
		public const int Level_12 = 16;
		public const int Level_13 = 17;
		public const int Level_14 = 18;
		public const int Level_15 = 19;
		public const int Level_16 = 20;
		public const int Level_17 = 21;
		public const int Level_18 = 22;
		public const int Level_19 = 23;
		public const int Level_20 = 24;
		public const int Level_21 = 25;
		public const int Level_22 = 26;
		public const int Level_23 = 27;
		public const int Level_24 = 28;
	}

	/// <summary>
	/// These values are declared out of numeric order, so their position in the list says nothing
	/// about their numbers. For example, Midground is 8 while Interactable is 5.
	/// </summary>
	public static class SortingLayers
	{
		public const int Background = 1;
		public const int Midground = 8;
		public const int Foreground = 10;
		public const int Interactable = 5;
		public const int Player = 3;
		public const int InFrontOfPlayer = 7;
		public const int Enemy = 4;
		public const int Ground = 2;
		public const int Overlay = 9;
		public const int Default = 0;
		public const int UI = 6;
		public const int New_Layer_11 = 11;
	}
}

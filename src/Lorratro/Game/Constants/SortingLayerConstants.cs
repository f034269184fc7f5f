/*
 * Gathers sorting layer names as static strings; each value has to match a sorting layer name set
 * up in the Unity project.
 */
namespace Lorratro.Game.Constants {

    public class SortingLayerConstants
    {
        public static string BACKGROUND = "Background";
        public static string INTERACTABLE = "Interactable";
        public static string PLAYER = "Player";
        public static string INFRONTOFPLAYER = "InFrontOfPlayer";
        public static string GROUND = "Ground";
        public static string ENEMY = "Enemy";
        public static string UI = "UI";
    }
}

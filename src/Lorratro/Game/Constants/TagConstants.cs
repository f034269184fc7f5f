/*
 * Collects the tag names for players, enemies, buttons, ladders and goals as static strings.
 */
namespace Lorratro.Game.Constants {

    public class TagConstants
    {
        public static string PLAYER = "Player";
        public static string ENEMY = "Enemy";
        public static string BUTTON = "Button";
        public static string LADDER = "Ladder";
        public static string GOAL = "Goal";
    }
}

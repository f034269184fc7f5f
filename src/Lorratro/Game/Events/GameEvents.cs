/*
 * Names game events as static string keys: one each for spotting, gadget equipping, goal reaching,
 * and entering and leaving alert.
 */
namespace Lorratro.Game.Events {
    public class GameEvents {
        public static string PLAYER_SPOTTED = "PLAYER_SPOTTED";
        public static string EQUIP_GADGET = "EQUIP_GADGET";
        public static string GOAL_REACHED = "GOAL_REACHED";
        public static string ENTER_ALERT = "ENTER_ALERT";
        public static string EXIT_ALERT = "EXIT_ALERT";
    }
}

/*
 * Lists the player's states for moving and acting, from GROUND and AIR through HACKING to EXIT and
 * CAUGHT.
 */
namespace Lorratro.Game.Views.Characters.Players
{
	public enum PlayerState
	{
		GROUND,
		AIR,
		DUCK,
		GADGET,
		LEDGE,
		LADDER,
		LADDER_TOP,
		VENT,
		CLIMBING_LEDGE,
		HACKING,
		EXIT,
		CAUGHT
	}
}

/*
 * Sorts a player input into none, a single, double or held press, or a swipe up or down.
 */
namespace Lorratro.Game.Views.Characters.Players
{
	public enum InputTypes
	{
		NONE,
		SINGLE,
		DOUBLE,
		HELD,
		SWIPE_UP,
		SWIPE_DOWN
	}
}

/*
 * Names the two kinds of grenade a player gadget can be: concussion or EMP.
 */
namespace Lorratro.Game.Views.Characters.Players.Gadgets
{
	public enum GrenadeType
	{
		CONCUSSION,
		EMP
	}
}

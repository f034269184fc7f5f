/*
 * Base component for player gadgets: the player is assigned via SetPlayer, and subclasses override
 * the empty lifecycle, Fire and Unequip hooks; Unequip here simply returns true.
 */
using UnityEngine;
using Lorratro.Game.Views.Characters.Players;

namespace Lorratro.Game.Behaviours.Gadgets
{
	public class GadgetBehaviour : MonoBehaviour
	{
		public LayerMask layerMask;
		public PlayerView player;
		/// <summary>
		/// Starts at -1; the grapple sets 1 when a shot hits and 0 on unequip.
		/// </summary>
		public int ammunition = -1;
		internal bool inUse;
		
		public virtual void Awake()
		{
			
		}
		
		public virtual void Start()
		{
			
		}
		
		public virtual void Update()
		{
			
		}

		public virtual void InitializeGadget()
		{

		}

		public virtual void SetPlayer(PlayerView player)
		{
			this.player = player;
		}

		public virtual bool Unequip()
		{
			return true;
		}

		public virtual void Fire(Vector2 direction)
		{

		}
	}
}

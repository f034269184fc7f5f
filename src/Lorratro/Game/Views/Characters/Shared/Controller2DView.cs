/*
 * Base for characters moved by a Prime31 CharacterController2D. It keeps movement tuning, body and
 * eyes references, and the speed and velocity that subclasses change each frame. init must run
 * before controller or transform are used, and the virtual hooks here are empty.
 */
namespace Lorratro.Game.Views.Characters.Shared
{
	using Lorratro.Game.Behaviours;
	using Lorratro.Game.Views.Characters.Players.Gadgets;
	using strange.extensions.mediation.impl;
	using UnityEngine;

	[RequireComponent(typeof(Prime31.CharacterController2D))]
    public class Controller2DView : View 
    {
		public float walkSpeed = 5f;
        public float runSpeed = 7.5f;
		public float gravity = -20f;

		public EyesBehaviour eyes;
		public BodyView body;

		protected float currentSpeed;
		internal Prime31.CharacterController2D controller;
		protected Transform transform;
		protected Vector3 currentVelocity;
		protected Vector3 currentAngularVelocity;

		internal void init()
		{
			controller = GetComponent<Prime31.CharacterController2D>();
			transform = GetComponent<Transform>();
			
			currentVelocity = new Vector3();
			currentSpeed = walkSpeed;
		}

		protected virtual void Update()
		{
		}

		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
		}

		public virtual void Stun(GrenadeType type)
		{
		}
	}
}

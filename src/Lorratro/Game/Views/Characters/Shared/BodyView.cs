/*
 * Caches its own Transform and Animator in init; PlayerView reads them through body to mirror and
 * animate the character.
 */
namespace Lorratro.Game.Views.Characters.Shared
{
	using strange.extensions.mediation.impl;
	using UnityEngine;

	public class BodyView : View
	{
		[HideInInspector] public Transform transform;
		[HideInInspector] public Animator animator;
		
		internal void init()
		{
			transform = GetComponent<Transform>();
			animator = GetComponent<Animator>();
		}
	}
}

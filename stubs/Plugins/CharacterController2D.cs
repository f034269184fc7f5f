// Stand-in for Prime31's CharacterController2D plugin: a box that moves by a given delta and stops at
// solid colliders of its platform layers, found with raycasts from the box's edges.
using System;
using UnityEngine;

namespace Prime31
{
	[RequireComponent(typeof(BoxCollider2D))]
	public class CharacterController2D : MonoBehaviour
	{
		/// <summary>
		/// Which sides touched something solid during the last move.
		/// </summary>
		public class CharacterCollisionState2D
		{
			public bool right;
			public bool left;
			public bool above;
			public bool below;

			public void reset()
			{
				right = left = above = below = false;
			}

			public bool hasCollision()
			{
				return below || right || left || above;
			}
		}

		/// <summary>
		/// Layers whose non-trigger colliders stop the box (set by the scene).
		/// </summary>
		public LayerMask platformMask;

		public event Action<Collider2D> onTriggerEnterEvent;

		public CharacterCollisionState2D collisionState = new CharacterCollisionState2D();

		/// <summary>
		/// The delta actually moved by the last move, over that frame's time.
		/// </summary>
		public Vector3 velocity;

		public bool isGrounded { get { return collisionState.below; } }

		/// <summary>
		/// The box on this object; taken in Awake, or at first use if asked for before that.
		/// </summary>
		public BoxCollider2D boxCollider
		{
			get
			{
				if (_boxCollider == null)
					_boxCollider = GetComponent<BoxCollider2D>();
				return _boxCollider;
			}
		}

		private BoxCollider2D _boxCollider;

		// Rays start this far inside the box and the box stops this far short of the hit, less
		// the skin itself, so it comes to rest touching what it hit.
		private const float skinWidth = 0.02f;
		private const int horizontalRays = 5;
		private const int verticalRays = 4;

		void Awake()
		{
			_boxCollider = GetComponent<BoxCollider2D>();
		}

		void OnTriggerEnter2D(Collider2D other)
		{
			if (onTriggerEnterEvent != null)
				onTriggerEnterEvent(other);
		}

		/// <summary>
		/// Moves the object by deltaMovement, cut short where a solid collider of platformMask is in
		/// the way: first sideways, then up or down. A move with no vertical part still probes just
		/// below the box so a box resting on the ground reports below.
		/// </summary>
		public void move(Vector3 deltaMovement)
		{
			collisionState.reset();

			BoxCollider2D box = boxCollider;
			// The box's shape is used even while the box itself is disabled.
			if (box != null)
			{
				bool hitTriggers = Physics2D.raycastsHitTriggers;
				int ownLayer = gameObject.layer;
				Physics2D.raycastsHitTriggers = false;
				// Rays start inside the box, so the box's own collider must not be on a layer
				// being cast against while casting.
				if ((platformMask.value & (1 << ownLayer)) != 0)
				{
					for (int l = 0; l < 32; l++)
					{
						if ((platformMask.value & (1 << l)) == 0)
						{
							gameObject.layer = l;
							break;
						}
					}
				}
				try
				{
					Vector2 min, max;
					GetBox(box, out min, out max);
					if (deltaMovement.x != 0)
						deltaMovement.x = MoveHorizontally(deltaMovement.x, min, max);
					min.x += deltaMovement.x;
					max.x += deltaMovement.x;
					deltaMovement.y = MoveVertically(deltaMovement.y, min, max);
				}
				finally
				{
					gameObject.layer = ownLayer;
					Physics2D.raycastsHitTriggers = hitTriggers;
				}
			}

			transform.position = transform.position + deltaMovement;

			if (Time.deltaTime > 0)
				velocity = new Vector3(deltaMovement.x / Time.deltaTime, deltaMovement.y / Time.deltaTime, deltaMovement.z / Time.deltaTime);
		}

		/// <summary>
		/// The box's corners in world space.
		/// </summary>
		private void GetBox(BoxCollider2D box, out Vector2 min, out Vector2 max)
		{
			Vector2 c = box.center;
			Vector2 s = box.size;
			Vector3 a = transform.TransformPoint(new Vector3(c.x - s.x / 2, c.y - s.y / 2, 0));
			Vector3 b = transform.TransformPoint(new Vector3(c.x + s.x / 2, c.y + s.y / 2, 0));
			min = new Vector2(Math.Min(a.x, b.x), Math.Min(a.y, b.y));
			max = new Vector2(Math.Max(a.x, b.x), Math.Max(a.y, b.y));
		}

		private float MoveHorizontally(float dx, Vector2 min, Vector2 max)
		{
			bool goingRight = dx > 0;
			float sign = goingRight ? 1f : -1f;
			float allowed = Math.Abs(dx);
			float originX = goingRight ? max.x - skinWidth : min.x + skinWidth;
			float bottom = min.y + skinWidth;
			float top = max.y - skinWidth;
			bool hit = false;

			for (int i = 0; i < horizontalRays; i++)
			{
				float y = top < bottom ? (min.y + max.y) / 2 : bottom + (top - bottom) * i / (horizontalRays - 1);
				Vector2 origin = new Vector2(originX, y);
				RaycastHit2D h = Physics2D.Raycast(origin, new Vector2(sign, 0), allowed + skinWidth, platformMask);
				if (h && h.collider != boxCollider)
				{
					float room = Math.Max(0f, Math.Abs(h.point.x - originX) - skinWidth);
					if (room <= allowed)
					{
						allowed = room;
						hit = true;
					}
				}
			}

			if (hit)
			{
				if (goingRight) collisionState.right = true;
				else collisionState.left = true;
			}
			return sign * allowed;
		}

		private float MoveVertically(float dy, Vector2 min, Vector2 max)
		{
			bool goingUp = dy > 0;
			float sign = goingUp ? 1f : -1f;
			// A move of 0 still looks one skin below the box, to tell whether it rests on something.
			float reach = dy == 0 ? skinWidth : Math.Abs(dy);
			float allowed = reach;
			float originY = goingUp ? max.y - skinWidth : min.y + skinWidth;
			float left = min.x + skinWidth;
			float right = max.x - skinWidth;
			bool hit = false;

			for (int i = 0; i < verticalRays; i++)
			{
				float x = right < left ? (min.x + max.x) / 2 : left + (right - left) * i / (verticalRays - 1);
				Vector2 origin = new Vector2(x, originY);
				RaycastHit2D h = Physics2D.Raycast(origin, new Vector2(0, sign), allowed + skinWidth, platformMask);
				if (h && h.collider != boxCollider)
				{
					float room = Math.Max(0f, Math.Abs(h.point.y - originY) - skinWidth);
					if (room <= allowed)
					{
						allowed = room;
						hit = true;
					}
				}
			}

			if (hit)
			{
				if (goingUp) collisionState.above = true;
				else collisionState.below = true;
			}
			if (dy == 0)
				return 0;
			return sign * allowed;
		}
	}
}

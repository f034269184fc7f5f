/*
 * Turns mouse or touch input into player movement through a state machine. Each Update runs the
 * base update and probes the surroundings into collisionState. It then calls the control method
 * for the current PlayerState, which reads GetPlayerInput, sets currentVelocity and moves the
 * CharacterController2D or snaps the transform. Gadgets are cloned under the body in init and
 * toggled through EquipGadget. Goal, alarm, vent exit, gadget use and minigame start are reported
 * on strange Signals.
 */
namespace Lorratro.Game.Views.Characters.Players
{
	using Lorratro.Game.Behaviours.Gadgets;
	using Lorratro.Game.Constants;
	using Lorratro.Game.Events;
	using strange.extensions.signal.impl;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using Lorratro.Game.Views.Characters.Shared;

	public class PlayerView : Controller2DView
	{
		// Audio
		public PlayerAudioView audio;
		public LayerMask layerMask;
		public LayerMask uiLayerMask;
		public List<GadgetBehaviour> gadgets;
		public GadgetBehaviour equipedGadget;
		public Signal goalReached = new Signal();
		public Signal soundAlarm = new Signal();
		public Signal exitVent = new Signal();
		public Signal<GadgetBehaviour, int> gadgetUsedSignal = new Signal<GadgetBehaviour, int>();
		public Signal<int> startMinigame = new Signal<int>();
		
		private Animator animator;
		private PlayerState playerState;
		private Vector2 direction;
		private float stopMovementTime;
		private Transform cameraTransform;
		private int currentNumStrikes;

		private float jump = 7.5f;
		private float xJumpBounds = 2.5f;
		private float climbSpeed = 2.5f;
		private float deadZone = 0.5f;

		private PlayerCollisionState collisionState = new PlayerCollisionState();

		private float doubleClickTime = 0.5f;
		private float heldDownTime = 0.125f; //An eighth of a second
		/// <summary>
		/// Starts at -10 so the first click can never fall within doubleClickTime and read as
		/// DOUBLE.
		/// </summary>
		private float lastClickTime = -10f;
		private Vector3 mouseDownPosition;
		private float swipeTime;

		/// <summary>
		/// Runs the base init first because it assigns controller and transform, which the
		/// subscription below and every later Update use.
		/// </summary>
		internal void init()
		{
			base.init();

			animator = GetComponent<Animator>();
			cameraTransform = Camera.main.transform;

			// Initial state --------------------------
            direction = Vector2.right;
            SetState(PlayerState.GROUND);

			// Add all gadgets
			for(int i =0; i < gadgets.Count; i++)
			{
                // Each prefab is cloned and parented to the body, so it mirrors with the body's
                // scale, and is given the prefab's world position as a local offset. The list
                // entry is replaced by the clone, so EquipGadget only ever matches and equips
                // clones.
                GadgetBehaviour gadget = UnityEngine.Object.Instantiate(gadgets[i]) as GadgetBehaviour;
                gadget.transform.parent = body.transform;
                gadget.transform.localPosition = gadgets[i].transform.position;
                gadget.InitializeGadget(); //Setup values that are important for the single instance
				gadget.SetPlayer(this);
				gadgets[i] = gadget;
			}
			controller.onTriggerEnterEvent += TriggerEnter;
		}
		
		private void OnRemove()
		{
			controller.onTriggerEnterEvent -= TriggerEnter;
		}
		
		protected override void Update()
		{
			// Manually run Update functions that are important to the core parent functionality
			base.Update();

			Raycasts();

			// Track collisions, and get player input --------------------------
            if (playerState == PlayerState.GROUND)
                GroundControls();

			// This chain is separate from the GROUND check, so a state set by GroundControls, such
			// as LEDGE from GrabLedge, gets its own control method in the same frame. HACKING,
			// EXIT and CLIMBING_LEDGE have no branch and get no input handling here.
			if (playerState == PlayerState.DUCK)
                DuckControls();
			else if(playerState == PlayerState.GADGET)
                GadgetControls();
			else if (playerState == PlayerState.LEDGE)
                LedgeControls();
			else if (playerState == PlayerState.LADDER)
                LadderControls();
			else if (playerState == PlayerState.LADDER_TOP)
                LadderTopControls();
			else if (playerState == PlayerState.VENT)
                VentControls();

			// While caught, input is ignored. Velocity is zeroed on landing, or on touching a
			// ceiling when gravity is positive; otherwise the player keeps falling with its last
			// horizontal speed.
			if(playerState == PlayerState.CAUGHT)
			{
				if(controller.isGrounded || (gravity > 0 && controller.collisionState.above))
				{
                    currentVelocity.x = 0;
                    currentVelocity.y = 0;
                }
                currentVelocity.y += gravity * Time.deltaTime;
                controller.move(currentVelocity * Time.deltaTime);
            }

			SetAnimatorParameters();
        }

        /// <summary>
        /// Fires nine rays 0.25 long in the facing direction from the box's front edge, top to
        /// bottom, and five rays 0.5 long downward along the bottom, from the front corner
        /// backward. The index of the first hit in each set goes to collisionState, or -1 if none
        /// hit; corners are inset 0.01.
        /// </summary>
        private void Raycasts()
        {
			// Get the Player corners -----------------------------
            Vector2 upperRight = new Vector2(transform.position.x + (controller.boxCollider.size.x / 2 + controller.boxCollider.center.x - .01f) * direction.x, transform.position.y + controller.boxCollider.size.y / 2 + controller.boxCollider.center.y - .01f);
			// Eight gaps of height/8 put ray 8 on the bottom edge; with a box 2 high, the rays are
			// 0.25 apart.
			float upperSpacer = controller.boxCollider.size.y / 8;

            Vector2 lowerRight = new Vector2(transform.position.x + (controller.boxCollider.size.x / 2 + controller.boxCollider.center.x - .01f) * direction.x, transform.position.y - controller.boxCollider.size.y / 2 + controller.boxCollider.center.y + .01f);
            // Four gaps of width/4 let the fifth ray reach one box width behind the front corner.
            float lowerSpacer = controller.boxCollider.size.x / 4;

            // Check against the player corners ---------------------------
            for (int i = 0; i < 9; i++)
            {
                Vector2 corner = new Vector2(upperRight.x, upperRight.y - upperSpacer * i);
                RaycastHit2D hit = Physics2D.Raycast(corner, direction, 0.25f, layerMask);

				if(hit)
				{
                    collisionState.SetHorizontal(i, hit);
					break;
				} else
				{
					collisionState.SetHorizontal(-1, hit);
				}
			}

			// Check corners on the ground -----------------------------
			for (int i = 0; i < 5; i++)
            {
                Vector2 corner = new Vector2(lowerRight.x - lowerSpacer * direction.x * i, lowerRight.y);
                RaycastHit2D hit = Physics2D.Raycast(corner, -Vector2.up, 0.5f, layerMask);

                if (hit)
                {
                    collisionState.SetVertical(i, hit);
                    break;
                }
                else
                {
                    collisionState.SetVertical(-1, hit);
                }
            }
		}

		private void GroundControls()
		{
			// Clears the fall speed on landing, or against a ceiling with positive gravity, so
			// gravity stops accumulating.
			if(controller.isGrounded  || (gravity > 0 && controller.collisionState.above))
				currentVelocity.y = 0;

            currentVelocity.y += gravity * Time.deltaTime;

			InputTypes input = GetPlayerInput();
			// Cancel action if landing
			if(input != InputTypes.NONE && controller.isGrounded && !body.animator.GetCurrentAnimatorStateInfo(0).IsName("land"))
			{
				Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				if (input == InputTypes.SINGLE)
                {
                    // Walk ------------
                    currentSpeed = walkSpeed;

					// Set game direction to mouseclick with BIG threshold
                    RaycastHit2D groundHit = Physics2D.Raycast(touchPosition, -Vector2.up, 200, layerMask);
                    if (touchPosition.x > transform.position.x)
					{
                        direction = Vector2.right;
                    } else {
                        direction = -Vector2.right;
					}


					// Because && binds tighter than ||, this jumps when the tap is more than 3.5
					// units above the player. It also jumps when the ground below the tap is more
					// than 0.5 above the player and the tap is within 3.5 units horizontally.
					if (((touchPosition.y -transform.position.y) > 3.5f) 
						|| (groundHit && (groundHit.point.y - transform.position.y) > 0.5f)
						&& Mathf.Abs(touchPosition.x - transform.position.x) < 3.5f)
                    {
                        if(controller.isGrounded)
							Jump(touchPosition, false);
                    }
                }
                else if (input == InputTypes.DOUBLE)
                {
                    // RUN ------------
                    currentSpeed = runSpeed;
                    // A double tap only switches to run speed and raises the alarm. The speed
                    // takes effect through the HELD branch and falls back to walk when movement
                    // stops or the state changes.
                    soundAlarm.Dispatch();

                }
                else if (input == InputTypes.HELD)
                {
					bool jumped = false;
					// A held press above head level, on the facing side, jumps when the front is
					// blocked or the front foot is over an edge. The jump uses the fixed
					// horizontal speed instead of aiming at the tap.
					if(collisionState.OnEdge() || collisionState.AgainstWall() || collisionState.AgainstOneHigh())
					{
                        if(touchPosition.y > (transform.position.y + (controller.boxCollider.size.y / 2) + controller.boxCollider.center.y / 2))
                        {
                            if ((touchPosition.x > transform.position.x && direction.x == 1)
                                || (touchPosition.x < transform.position.x && direction.x == -1))
                            {
                                Jump(touchPosition, true);
                                jumped = true;
                            }
                        }
					}
					
					// Move in direction of mouseclick with small threshold
                    float distance = Mathf.Abs(touchPosition.x - transform.position.x);
                    // Beyond 1 unit away the player turns toward the tap. Walking speed scales
                    // with distance/2 capped at 1, so a tap 1.5 away gives 0.75 × walkSpeed, which
                    // is 3.75 with the default of 5. Running always uses the full runSpeed.
                    if (!jumped && distance > 1)
                    {
                        if (touchPosition.x > transform.position.x)
                        {
                            direction = Vector2.right;
                        }
                        else
                        {
                            direction = -Vector2.right;
                        }

						// Lerps from 0 velociy right to player right
						if(currentSpeed == walkSpeed)
							currentVelocity.x = direction.x * currentSpeed * Mathf.Clamp(distance / 2, 0, 1);
						else 
						{
							audio.Run();
							currentVelocity.x = direction.x * currentSpeed;
						}

                        stopMovementTime = Time.time;
                    }
                    else if(!jumped && Time.time - stopMovementTime > 0.1f) // Slight delay when no buttons held (overcomes physicsupdate limitation)
                    {
                        currentSpeed = walkSpeed;
                        currentVelocity.x = 0;
                        audio.Stop(audio.run);
                    }
                }
			}
			else if(controller.isGrounded)
			{
                // With no usable input on the ground, the player stops at once; the land sound
                // plays on frames whose animator state is land.
                currentVelocity.x = 0;
                audio.Stop(audio.run);
				if(body.animator.GetCurrentAnimatorStateInfo(0).IsName("land"))
					audio.Land();
            }

			// Set the player direction
			body.transform.localScale = (Vector3.up + (Vector3)direction);

			controller.move(currentVelocity * Time.deltaTime);

			// Going back DOWN instead of UP
			if(!controller.isGrounded)
            {
                // Airborne with the top ray clear and the next one hitting means an edge is at
                // hand height, so the player grabs it.
                if (collisionState.LedgeGrab())
                    GrabLedge();

                audio.Stop(audio.run);
            }
		}

		/// <summary>
		/// Sets a fixed upward speed jump and picks a horizontal speed so the arc lands on the
		/// target. With jump 7.5 and gravity -20, riseTime is 0.375 and peakHeight is 1.40625. A
		/// target 1 up gives time ≈ sqrt(0.0406) + 0.375 ≈ 0.58 s, so 2 units right needs about
		/// 3.47/s. A target above the peak makes time NaN and falls back to currentSpeed, which
		/// fixed-distance jumps always use. Targets under 1 unit away horizontally give a vertical
		/// jump.
		/// </summary>
		private void Jump(Vector3 touchPosition, bool fixedDistance)
		{
			//Keep player on track with RayCasts
			if (!fixedDistance)
            {
				// Moves the target down onto the ground below the tap, so the arc aims at a
				// landing spot rather than at the tap point.
				RaycastHit2D groundHit = Physics2D.Raycast(touchPosition, -Vector2.up, 200, layerMask);
				if (groundHit)
					touchPosition = groundHit.point;
            }

			float amountToMove = Mathf.Clamp(touchPosition.x - transform.position.x, -xJumpBounds, xJumpBounds);
			float distance = touchPosition.y - transform.position.y;
			//Static jump height
            float riseTime = -jump / gravity;
            float peakHeight = Mathf.Pow(-jump, 2) / (2 * -gravity);
            float time = Mathf.Sqrt((distance - peakHeight) / (0.5f * gravity)) + riseTime;

			if (!float.IsNaN(time) && !fixedDistance)
                currentVelocity.x = amountToMove / time;
			else 
				currentVelocity.x = (currentSpeed * direction.x);

			if (Mathf.Abs(amountToMove) < 1)
			{
				currentVelocity.x = 0;
				amountToMove = 0;
			}

			currentVelocity.y = jump;
			body.animator.SetTrigger("jump");
			audio.Jump();
        }

		private void DuckControls()
		{
			// Only an upward swipe leaves ducking; every other input is ignored.
			InputTypes input = GetPlayerInput();
			if(input != InputTypes.NONE)
			{
				if(input == InputTypes.SWIPE_UP)
				{
                    SetState(PlayerState.GROUND);
					body.animator.SetBool("isDucking", false);
				}
			}
		}

		/// <summary>
		/// In this class, SetState(GADGET) is only called right after equipedGadget is assigned.
		/// The four listed types fire in the facing direction and go back to EquipGadget, which
		/// unequips them when grounded and Unequip returns true. Otherwise the state stays GADGET
		/// and they fire again next frame. The grapple fires upward every frame, reports its
		/// ammunition and is unequipped by a single tap while in use.
		/// </summary>
		private void GadgetControls()
		{
			// Toggle gadget
			if(equipedGadget.GetType() == typeof(DanceRayBehaviour)
				|| equipedGadget.GetType() == typeof(ConcussionBombBagBehaviour)
				|| equipedGadget.GetType() == typeof(EmpBombBagBehaviour)
				|| equipedGadget.GetType() == typeof(FlashBehaviour))
			{
                equipedGadget.Fire(direction);
                EquipGadget(equipedGadget);
            } else if(equipedGadget.GetType() == typeof(GrappleBehaviour))
			{
				equipedGadget.Fire(Vector2.up);
				if(equipedGadget != null)
				{
					gadgetUsedSignal.Dispatch(equipedGadget, equipedGadget.ammunition);
					if(equipedGadget.inUse && GetPlayerInput() == InputTypes.SINGLE)
						EquipGadget(equipedGadget);
				}
			}
		}
		
		/// <summary>
		/// Drops to GROUND when the first horizontal hit is neither the top ray nor the one below
		/// it. A single tap above the player's position climbs the ledge, and one below lets go.
		/// </summary>
		private void LedgeControls()
		{
			// Fall off
			if (!collisionState.AgainstWall() && !collisionState.LedgeGrab())
                SetState(PlayerState.GROUND);

			// Climb ledge
			if (GetPlayerInput() == InputTypes.SINGLE && playerState != PlayerState.CLIMBING_LEDGE)
			{
                if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y > transform.position.y)
                {
                    ClimbLedge();
                } else { // Go down
                    SetState(PlayerState.GROUND);
                }
            }
		}
		
		/// <summary>
		/// Leaves the ladder under the same ray test as LedgeControls. Input moves the player at
		/// walkSpeed up or down, depending on whether the tap is above head height, outside a
		/// 1-unit dead band. Reaching the ground while going down returns to GROUND. Without input
		/// the player stays still and no move is made. When the second ray becomes the first hit,
		/// the player snaps to the ladder top.
		/// </summary>
		private void LadderControls()
		{
			// Get off
			if(!collisionState.AgainstWall() && !collisionState.LedgeGrab())
				SetState(PlayerState.GROUND);

			InputTypes input = GetPlayerInput();
			if(input != InputTypes.NONE)
			{
				Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				float playerHeadHeight = transform.position.y + controller.boxCollider.size.y / 2 + controller.boxCollider.center.y / 2;

				// Up ladder
				if(Mathf.Abs(playerHeadHeight 
				             - touchPosition.y 
				             + Camera.main.transform.position.y 
				             - transform.position.y) > 1f)
				{
                    audio.Ladder();

                    if(touchPosition.y > playerHeadHeight)
                        currentVelocity.y = walkSpeed;
					else // Down the ladder
					{
                        currentVelocity.y = -walkSpeed;
						if(controller.isGrounded )
						{
							body.animator.SetBool("nextAction", false);
							body.animator.SetBool("onLadder", false);
                            SetState(PlayerState.GROUND);
                            audio.Stop(audio.climbing);
						}
                    }
				} else
				{
					currentVelocity.y = 0;
                    audio.Stop(audio.climbing);
				}

				controller.move(currentVelocity * Time.deltaTime);
			}
            else
            {
                // Stand still
                currentVelocity = Vector2.zero;
                audio.Stop(audio.climbing);
            }

			// Ladder top
			if(collisionState.LedgeGrab())
            {
				GrabLadderTop();
				body.animator.SetBool("onLadder", false);
                audio.Stop(audio.climbing);
            }
		}
		
		/// <summary>
		/// At the top of a ladder, a tap above the player climbs over, and one below returns to
		/// LADDER with the ladder animation on.
		/// </summary>
		private void LadderTopControls()
		{
			// Get off
			if (!collisionState.AgainstWall() && !collisionState.LedgeGrab())
                SetState(PlayerState.GROUND);

			if (GetPlayerInput() == InputTypes.SINGLE && playerState != PlayerState.CLIMBING_LEDGE)
			{
                if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y > transform.position.y)
                {
					ClimbLedge();
                    audio.Climb();
                } else { // Go down the ladder
                    SetState(PlayerState.LADDER);
					body.animator.SetBool("onLadder", true);
                }
            }
		}
		
		/// <summary>
		/// A single tap leaves the vent, restores the collider that EnterVent disabled and
		/// dispatches exitVent.
		/// </summary>
		private void VentControls()
		{
			InputTypes input = GetPlayerInput();
			if(input != InputTypes.NONE )
			{
                if(input == InputTypes.SINGLE )
				{
                    SetState(PlayerState.GROUND);
                    body.animator.SetBool("vent", false);
                    collider2D.enabled = true;
					exitVent.Dispatch();
				}
			}
        }

		/// <summary>
		/// Ignored while caught or airborne. From GROUND any gadget can be equipped; from other
		/// states only a gadget of the equipped type passes, which toggles it off. Gadgets are
		/// matched by type against the cloned list, so callers may pass any instance of a type.
		/// Unequipping needs Unequip to return true, then reports the ammunition and returns to
		/// GROUND. A type missing from gadgets does nothing.
		/// </summary>
		public void EquipGadget(GadgetBehaviour gadget)
		{
			if(playerState == PlayerState.CAUGHT) return;

			if(controller.isGrounded)
			{
				if((playerState == PlayerState.GROUND 
				    || (equipedGadget != null && equipedGadget.GetType() == gadget.GetType())))
				{
					for(int i = 0; i < gadgets.Count; i++)
					{
						if(gadgets[i].GetType() == gadget.GetType())
						{
							// If new gadget
							if(equipedGadget != gadgets[i])
							{
								equipedGadget = gadgets[i];
								SetState(PlayerState.GADGET);
							} else if(equipedGadget.Unequip() ) // Else must be unequipping an equipped gadget
							{
								gadgetUsedSignal.Dispatch(equipedGadget, equipedGadget.ammunition);
								equipedGadget = null;
								SetState(PlayerState.GROUND);
							}

							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Finds the point of the hit EdgeCollider2D nearest the horizontal ray's hit point, in
		/// world space. It then places the player so the top corner of its box sits at that point,
		/// on the player's side. For a player right of the point, x becomes point.x + width/2 +
		/// center.x and y becomes point.y - height/2 - center.y. The hit collider must be an
		/// EdgeCollider2D, or the cast gives null and reading points throws.
		/// </summary>
		private void GrabLedge()
		{
            SetState(PlayerState.LEDGE);
			body.animator.SetTrigger("grabLedge");
			audio.Grab();

            currentVelocity = Vector2.zero;
			EdgeCollider2D edgeCollider = collisionState.GetHorizontal().collider as EdgeCollider2D;
			Vector2[] points = edgeCollider.points;
			Vector2 closestPoint = Vector2.zero;
			float distanceFromColliderPoint = Mathf.Infinity;
			for(int i=0; i<points.Length; i++)
			{
				Vector2 worldPoint = collisionState.GetHorizontal().transform.TransformPoint(points[i]);
				float distanceToPoint = Vector2.Distance(worldPoint, collisionState.GetHorizontal().point);

				if(distanceToPoint < distanceFromColliderPoint)
				{
					distanceFromColliderPoint = distanceToPoint;
					closestPoint = worldPoint;
				}
			}

			if(transform.position.x > closestPoint.x)
				transform.position = (closestPoint + new Vector2(controller.boxCollider.size.x/2 + controller.boxCollider.center.x, -controller.boxCollider.size.y/2 - controller.boxCollider.center.y));
			else
				transform.position = (closestPoint + new Vector2(-controller.boxCollider.size.x/2 - controller.boxCollider.center.x, -controller.boxCollider.size.y/2 - controller.boxCollider.center.y));
		}

		/// <summary>
		/// Tweens the player up by one box height, then forward by one box width, over 0.25 s.
		/// While CLIMBING_LEDGE is set, Update runs no control method, and iTween's oncomplete
		/// calls ClimbLedgeComplete by name to return to GROUND.
		/// </summary>
		private void ClimbLedge()
		{
            body.animator.SetTrigger("nextAction");
            audio.Climb();

            // Determine the ledge to climb up on
            Vector3[] tweenLocation = new Vector3[2];

            tweenLocation[0] = new Vector3(transform.position.x,
                                           transform.position.y + (controller.boxCollider.size.y),
                                           transform.position.z);

            tweenLocation[1] = new Vector3(transform.position.x + (controller.boxCollider.size.x * direction.x),
                                           tweenLocation[0].y,
                                           transform.position.z);

            Hashtable tweenArgs = new Hashtable();
            tweenArgs.Add("path", tweenLocation);
            tweenArgs.Add("time", 0.25f);
            tweenArgs.Add("easetype", iTween.EaseType.linear);
            tweenArgs.Add("oncomplete", "ClimbLedgeComplete");

            iTween.MoveTo(gameObject, tweenArgs);
			SetState(PlayerState.CLIMBING_LEDGE);
			currentVelocity = Vector2.zero;
        }

        private void ClimbLedgeComplete()
        {
			SetState(PlayerState.GROUND);
        }

		private void ClimbLadder()
		{
            SetState(PlayerState.LADDER);
            body.animator.SetBool("onLadder", true);
            audio.Stop(audio.run);
			currentVelocity = Vector2.zero;
		}

		/// <summary>
		/// Does the same nearest-point snap as GrabLedge, but enters LADDER_TOP without the grab
		/// trigger or sound.
		/// </summary>
		private void GrabLadderTop()
		{
			SetState(PlayerState.LADDER_TOP);
			currentVelocity = Vector2.zero;
			EdgeCollider2D edgeCollider = collisionState.GetHorizontal().collider as EdgeCollider2D;
			Vector2[] points = edgeCollider.points;
			Vector2 closestPoint = Vector2.zero;
			float distanceFromColliderPoint = Mathf.Infinity;
			for(int i=0; i<points.Length; i++)
			{
				Vector2 worldPoint = collisionState.GetHorizontal().transform.TransformPoint(points[i]);
				float distanceToPoint = Vector2.Distance(worldPoint, collisionState.GetHorizontal().point);
				
				if(distanceToPoint < distanceFromColliderPoint)
				{
					distanceFromColliderPoint = distanceToPoint;
					closestPoint = worldPoint;
				}
			}
			
			if(transform.position.x > closestPoint.x)
				transform.position = (closestPoint + new Vector2(controller.boxCollider.size.x/2 + controller.boxCollider.center.x, -controller.boxCollider.size.y/2 - controller.boxCollider.center.y));
			else
				transform.position = (closestPoint + new Vector2(-controller.boxCollider.size.x/2 - controller.boxCollider.center.x, -controller.boxCollider.size.y/2 - controller.boxCollider.center.y));
		}

        /// <summary>
        /// Stamps lastClickTime, swipeTime and mouseDownPosition with the current time and pointer.
        /// A tap within 0.5 s then reads as DOUBLE, not SINGLE, HELD is delayed, and swipes measure
        /// from here, so the tap that entered the vent can't exit it at once. The player moves to
        /// position after 0.5 s.
        /// </summary>
        public void EnterVent(Vector3 position)
        {
			SetState(PlayerState.VENT);
			body.animator.SetBool("vent", true);
			collider2D.enabled = false;

			// Prevent input when entering
			lastClickTime = Time.time;
			swipeTime = Time.time;
			mouseDownPosition = Input.mousePosition;

			StartCoroutine("EnterVentDelay", position);
		}

		IEnumerator EnterVentDelay(Vector3 position)
        {
			yield return new WaitForSeconds(.5f);
            transform.position = position;
        }

		/// <summary>
		/// The strike count is kept until StartMinigame dispatches it 0.25 s later through Invoke.
		/// </summary>
		public void StartHacking(int numStrikes)
		{
			currentNumStrikes = numStrikes;

			SetState(PlayerState.HACKING);
            body.animator.SetTrigger("startHacking");
			Invoke("StartMinigame", 0.25f);
		}

		private void StartMinigame()
        {
			startMinigame.Dispatch(currentNumStrikes);
        }

		public void EndMinigame()
		{
			SetState(PlayerState.GROUND);
			body.animator.SetTrigger("nextAction");
		}

		/// <summary>
		/// Disables the box collider, plays the animator trigger named by type, and dispatches
		/// goalReached two seconds later through GoalReached.
		/// </summary>
		public void GoalClicked(string type)
		{
			controller.boxCollider.enabled = false;
			SetState(PlayerState.EXIT);
			body.animator.SetTrigger(type);

			Invoke("GoalReached", 2);
		}

		private void GoalReached()
		{
			goalReached.Dispatch();
		}

		public void PlayerSpotted()
		{
			body.animator.SetBool("caught", true);
			audio.Stop(audio.run);
			SetState(PlayerState.CAUGHT);
		}

		private void SetAnimatorParameters()
        {
			body.animator.SetFloat("speedX", Mathf.Abs(currentVelocity.x));
            body.animator.SetFloat("speedY", currentVelocity.y);
            body.animator.SetBool("isGrounded", controller.isGrounded);
        }

		/// <summary>
		/// Every state change resets currentSpeed to walkSpeed, so running never carries into a new
		/// state.
		/// </summary>
		private void SetState(PlayerState newState)
		{
			playerState = newState;
			currentSpeed = walkSpeed;
		}

		/// <summary>
		/// Returns NONE when the pointer is over something on uiLayerMask. A press within 0.5 s of
		/// the last single press is DOUBLE and zeroes lastClickTime, so a third press starts over;
		/// other presses are SINGLE and open the swipe window. Within 0.125 s, a vertical drag over
		/// 25 pixels is a swipe, and after 0.125 s a held button is HELD. Two calls in the frame
		/// the button goes down give SINGLE, then DOUBLE.
		/// </summary>
		private InputTypes GetPlayerInput()
		{
			RaycastHit2D overUI = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 1, uiLayerMask);

			if (!overUI)
			{
				// Setting swipeTime to the constant 0.125 rather than a time puts it far in the
				// past, which closes the swipe window on release.
				if (Input.GetMouseButtonUp(0))
					swipeTime = heldDownTime;

				float timeSinceLastClick = Time.time - lastClickTime;
                if (Input.GetMouseButtonDown(0))
                {
                    if (timeSinceLastClick < doubleClickTime)
                    {
                        lastClickTime = 0;
                        return InputTypes.DOUBLE;
                    }
                    else
                    {
                        lastClickTime = Time.time;
                        swipeTime = Time.time;
						mouseDownPosition = Input.mousePosition;
						return InputTypes.SINGLE;
                    }
                }
                else if (Input.GetMouseButton(0) && Time.time - swipeTime < heldDownTime)
                {
					if (Input.mousePosition.y - mouseDownPosition.y < -25)
                        return InputTypes.SWIPE_DOWN;
					else if (Input.mousePosition.y - mouseDownPosition.y > 25)
                        return InputTypes.SWIPE_UP;
				}

                if (Input.GetMouseButton(0) && timeSinceLastClick > heldDownTime)
                {
					swipeTime = heldDownTime;
					return InputTypes.HELD;
                }
            }


			return InputTypes.NONE;
		}

		/// <summary>
		/// Entering a trigger tagged as a ladder while the top horizontal ray hits starts climbing,
		/// unless the player is in the GADGET state.
		/// </summary>
		protected void TriggerEnter(Collider2D other)
		{
			// If the player is facing a ladder, do the player an favour and make them climb it
			if(other.tag == TagConstants.LADDER && collisionState.AgainstWall() && playerState != PlayerState.GADGET)
			{
				ClimbLadder();
			}
		}
	}
}

/*
 * Base behaviour for enemies that watch for the player. Each frame while active, it casts a fan of
 * rays from the eyes and sums how long the player stays in view; past a threshold it fires the
 * catch sequence once. Global ENTER_ALERT and EXIT_ALERT messages switch between run and walk
 * speed. Subclasses call Deactivate when hit, and Update brings them back after ten seconds.
 * Visibility callbacks hide the eyes offscreen, and hidden eyes stop detection altogether.
 */
using Lorratro.Game.Constants;
using Lorratro.Game.Events;
using Lorratro.Game.Views.Characters.Players.Gadgets;
using Lorratro.Game.Views.Characters.Shared;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.AI
{
    public class AIView : Controller2DView
    {
        public float sightRange = 2.5f;
        public float fieldOfView = 20f;
        public AIAudioView audio;
        /// <summary>
        /// Dispatched once, on the first catch.
        /// </summary>
        public Signal playerSpotted = new Signal();
        public LayerMask layerMask;

        protected bool active = true;
        protected bool alerted = false;
        protected bool caughtPlayer = false;
        protected float deactiveStart;
        /// <summary>
        /// Seconds of unbroken sight needed before a catch; subclasses may lower it.
        /// </summary>
        protected float detectionThreshold = 1f;
        protected bool isVisible;
		/// <summary>
		/// Seconds the player has been seen over consecutive frames. It resets to zero on any frame
		/// with no hit, and subclasses read it to pause their movement.
		/// </summary>
		protected float detectionCount = 0;

        internal void init()
        {
            base.init();
        }

        internal void OnRegister()
        {
            Messenger.AddListener(GameEvents.ENTER_ALERT, EnterAlert);
            Messenger.AddListener(GameEvents.EXIT_ALERT, ExitAlert);
        }

        internal void OnRemove()
        {
            Messenger.RemoveListener(GameEvents.ENTER_ALERT, EnterAlert);
            Messenger.RemoveListener(GameEvents.EXIT_ALERT, ExitAlert);
        }

        override protected void Update()
        {
            base.Update();

            if (active == true)
            {
                this.LookForPlayer();
            }
            else if (Time.time - deactiveStart > 10)
            {
                this.Activate();
            }
        }

        private void LookForPlayer()
        {
            if (eyes.gameObject.activeSelf == false)
            {
                return;
            }

            Vector2 direction = new Vector2();
			RaycastHit2D hit;
            // Nine rays spread evenly over plus or minus fieldOfView around the eyes' z rotation,
            // at angle fov + z - i*fov/4. With fov 20 and z 0 they run 20, 15, ... -20 degrees in
            // 5 degree steps.
            for (int i = 0; i < 9; i++)
            {
                direction.x = Mathf.Cos((fieldOfView + eyes.transform.eulerAngles.z - i * fieldOfView / 4) * Mathf.Deg2Rad);
                direction.y = Mathf.Sin((fieldOfView + eyes.transform.eulerAngles.z - i * fieldOfView / 4) * Mathf.Deg2Rad);
				// Only layers in layerMask are hit, and a ray stops at the first of them, so a
				// non-player collider in the mask blocks sight.
				hit = Physics2D.Raycast(eyes.transform.position, direction, sightRange, layerMask);
				if (hit && hit.collider.tag == TagConstants.PLAYER)
                {
					detectionCount += Time.deltaTime;
                    eyes.SetDetect();

                    if (detectionCount >= detectionThreshold)
                    {
                        this.SpotPlayer();
                    }

                    // Returning after the first hit adds one deltaTime per frame, however many
                    // rays see the player.
                    return;
                }
            }

			// No ray saw the player this frame, so sight must build up again from zero.
			detectionCount = 0;

            if (!alerted)
            {
                eyes.SetNormal();
            }
            else
            {
                eyes.SetAlert();
            }
        }

        public virtual void EnterAlert()
        {
            // An inactive enemy ignores alerts, while ExitAlert has no such check and always
            // restores walk speed.
            if (active)
            {
                alerted = true;
                currentSpeed = runSpeed;
                audio.Alert();
            }
        }

        public virtual void ExitAlert()
        {
            alerted = false;
            currentSpeed = walkSpeed;
        }


        virtual protected void SpotPlayer()
        {
            if (!caughtPlayer)
            {
                // caughtPlayer makes the catch run only once, although LookForPlayer calls this on
                // every frame the count stays over the threshold.
                controller.boxCollider.enabled = false;
                body.animator.SetTrigger("catch");
                playerSpotted.Dispatch();
                audio.GameOver();
                caughtPlayer = true;

            }

        }

        virtual protected void Activate()
        {
            body.animator.SetBool("dance", false);
            body.animator.SetBool("flash", false);
            body.animator.SetBool("stunned", false);
            audio.Stop();
            active = true;
            // Showing the eyes again lets LookForPlayer run; the bools cleared above are the ones
            // hit reactions set.
            eyes.SetActive(active);
            controller.boxCollider.enabled = true;

        }

        virtual protected void Deactivate()
        {
            deactiveStart = Time.time;
            // Clearing alerted means a revived enemy starts unalerted, even while a global alert
            // is still on.
            active = false;
            alerted = false;
            eyes.SetActive(active);
            controller.boxCollider.enabled = false;

        }

        public void OnBecameVisible()
        {
            isVisible = true;
            // Eyes stay hidden if the enemy scrolls into view while deactivated; Activate shows
            // them later.
            if (active)
            {
                eyes.SetActive(true);

            }

        }

        public void OnBecameInvisible()
        {
            eyes.SetActive(false);
            isVisible = false;
        }

    }
}

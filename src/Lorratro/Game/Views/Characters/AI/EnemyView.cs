/*
 * Adds gravity-driven movement, facing and hit reactions to the watching enemy. Update applies
 * vertical velocity and moves the 2D controller only while active and before a catch; horizontal
 * velocity is left for subclasses to set. A gadget hit sets an animator bool, plays a sound and
 * deactivates the enemy, which AIView reactivates ten seconds later. Touching the player is an
 * instant catch that skips the sight timer.
 */
using Lorratro.Game.Constants;
using Lorratro.Game.Views.Characters.Players.Gadgets;
using Lorratro.Game.Views.Characters.Shared;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.AI
{
    public class EnemyView : AIView
    {
        public GameObject flashHit;
        public GameObject stunHit;
        public Transform musicNote;


        internal new void init()
        {
            base.init();

            // A prefab mirrored on the root becomes a mirrored body under an unscaled root, so
            // facing is read from body.transform.localScale everywhere else.
            if (transform.localScale.x == -1)
            {
                body.transform.localScale = transform.localScale;
                transform.localScale = Vector3.one;

            }

            controller.onTriggerEnterEvent += TriggerEnter;
        }

        override protected void Update()
        {
            base.Update();

            if (active && !caughtPlayer)
            {
                // Vertical speed is zeroed on the ground, or on a ceiling when gravity is
                // positive, so velocity does not build up against the surface.
                if (controller.isGrounded || (gravity > 0 && controller.collisionState.above))
                {
                    currentVelocity.y = 0;
                }

                currentVelocity.y += (gravity * Time.deltaTime);
                controller.move(currentVelocity * Time.deltaTime);

                body.animator.SetFloat("speed", Mathf.Abs(currentVelocity.x));

            }
        }

        public void Hit(string type)
        {
            // type doubles as the animator bool name. Activate clears only "dance", "flash" and
            // "stunned", so any other name would stay set.
            body.animator.SetBool(type, true);

            // "stunned" shows flashHit; every other type is handled as a dance hit.
            if (type == "stunned")
            {
                flashHit.SetActive(true);
                audio.Stun();
            }
            else
            {
                audio.Dance();

                // The music note is turned 180 degrees about y to match a mirrored body.
                if (body.transform.localScale.x == -1)
                {
                    musicNote.eulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    musicNote.eulerAngles = Vector3.zero;
                }
            }

            this.Deactivate();

        }

        protected void Flip()
        {
            body.animator.SetTrigger("turn");

            // The eyes go dark for 0.2 s during the turn animation. TurnEyesOn is invoked by its
            // name string and checks visibility and active again, since either may change in the
            // meantime.
            if (isVisible && active)
            {
                eyes.SetActive(false);
                this.Invoke("TurnEyesOn", 0.2f);
            }
        }

        override public void Stun(GrenadeType type)
        {
            base.Stun(type);

            if (type == GrenadeType.EMP)
            {
                body.animator.SetBool("stunned", true);
                stunHit.SetActive(true);
                this.Deactivate();
                audio.Stun();

            }

        }
        override protected void Activate()
        {
            base.Activate();
            stunHit.SetActive(false);
        }

        void TurnEyesOn()
        {
            if (isVisible && active)
            {
                eyes.SetActive(true);
            }
        }

        protected void TriggerEnter(Collider2D other)
        {
            if (other.tag == TagConstants.PLAYER)
            {
                // Turns the body toward the player before the catch animation plays.
                if (other.transform.position.x > transform.position.x)
                {
                    body.transform.localScale = new Vector3(1, 1, 1);

                }
                else
                {
                    body.transform.localScale = new Vector3(-1, 1, 1);

                }

                this.SpotPlayer();
            }
        }
    }
}

/*
 * Walks through the route waypoints in order, looping back to the first, and stops whenever the
 * player is in sight. Move sets horizontal velocity and facing; EnemyView.Update, called
 * afterwards, applies the velocity through the controller. A caught player leaves the sentry
 * standing still, facing them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.AI
{
    public class SentryView : EnemyView
    {
        public List<Transform> route;

        private int waypointIndex = -1;
        private Vector3 target;
        private Vector2 direction;


        new internal void init()
        {
            base.init();

            // Only x is used, as the facing sign; y stays 1 so the body is never flipped
            // vertically.
            direction = Vector2.one;
            this.GetNextWaypoint();
        }

        override protected void Update()
        {
			if (this.detectionCount == 0)
            {
                this.Move(direction);
            }
            else
            {
                this.StopMoving();
            }

            base.Update();
        }

        void Move(Vector2 direction)
        {
            if (!caughtPlayer)
            {
                // Arrival is checked on x only, within 0.5 units.
                if (Mathf.Abs(target.x - transform.position.x) <= 0.5f)
                {
                    this.GetNextWaypoint();
                }

                currentVelocity.x = currentSpeed * direction.x;

                // Facing follows the travel direction. This is skipped after a catch, so the
                // facing set by EnemyView.TriggerEnter remains.
                body.transform.localScale = direction;

                body.animator.SetInteger("direction", (int)direction.x);
                // The cast truncates the speed to a whole number for the animator.
                body.animator.SetFloat("speed", (int)currentSpeed);

            }

            // 90 * (scale.x - 1) gives 0 degrees facing right and -180 facing left, and the eyes
            // move to x = ±1 at height 0.814.
            eyes.transform.localEulerAngles = new Vector3(0, 0, 90 * (body.transform.localScale.x - 1));
            eyes.transform.localPosition = new Vector3(1 * body.transform.localScale.x, 0.814f, eyes.transform.localPosition.z);
        }

        void StopMoving()
        {
            currentVelocity.x = 0;
            body.animator.SetFloat("speed", (int)currentVelocity.x);

        }

        void GetNextWaypoint()
        {
            waypointIndex += 1;

            // route must hold at least one transform; the index wraps to 0 after the last one.
            if (waypointIndex >= route.Count)
            {
                waypointIndex = 0;
            }

            target = route[waypointIndex].position;

            if (target.x >= transform.position.x)
            {
                direction.x = 1;
            }
            else
            {
                direction.x = -1;

            }
        }

        override protected void SpotPlayer()
        {
            base.SpotPlayer();
            // Zeroing the speed keeps a caught sentry from walking on.
            currentSpeed = 0;


        }
    }
}

/*
 * A guard that stands in place. While alerted and not seeing the player, it turns around at most
 * once per second, and when the alert ends it turns back to its starting facing. direction.x is a
 * facing sign relative to the body scale, and the two are combined for the eyes' angle and
 * position.
 */
using Lorratro.Game.Constants;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.AI
{
    public class StationaryView : EnemyView
    {
        /// <summary>
        /// -10 lets the first alerted turn happen at once.
        /// </summary>
        private float lastFlip = -10;

        private Vector3 direction;
        private Vector3 startDirection;


        new internal void init()
        {
            base.init();

            direction = Vector3.one;
            startDirection = direction;

        }

        override protected void Update()
        {
            base.Update();

            // Turning pauses while the player is being seen, and stops for good after a catch.
            if (this.detectionCount == 0 && !caughtPlayer)
            {
                if (alerted && Time.time - lastFlip > 1)
                {
                    direction.x *= -1;
                    lastFlip = Time.time;
                    this.Flip();
                }
                else if (!alerted && direction.x != startDirection.x)
                {
                    direction = startDirection;
                    this.Flip();
                }
            }

            // The combined facing f = scale.x * direction.x; 90 * (f - 1) gives 0 degrees for f =
            // 1 and -180 for f = -1.
            eyes.transform.localEulerAngles = new Vector3(0, 0, 90 * (body.transform.localScale.x * direction.x - 1));

            // Facing the start direction, the eyes sit 1 unit out at height 0.814; turned around,
            // they sit 0.4 out at 0.86.
            if (direction.x == 1)
            {
                eyes.transform.localPosition = new Vector3(1 * body.transform.localScale.x * direction.x, 0.814f, eyes.transform.localPosition.z);

            }
            else
            {
                eyes.transform.localPosition = new Vector3(0.4f * body.transform.localScale.x * direction.x, 0.86f, eyes.transform.localPosition.z);
            }

            body.animator.SetInteger("direction", (int)direction.x);

        }

        override protected void SpotPlayer()
        {
            base.SpotPlayer();

            // A guard turned away from its start direction turns back to it, and its body is
            // mirrored toward the player, found by tag.
            if (startDirection.x != direction.x)
            {
                direction.x *= -1;
                Transform player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

                if (player.transform.position.x > transform.position.x)
                {
                    body.transform.localScale = new Vector3(1, 1, 1);

                }
                else
                {
                    body.transform.localScale = new Vector3(-1, 1, 1);

                }
            }

        }
    }
}

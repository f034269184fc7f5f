/*
 * A thrown gadget. Throw launches it in an arc under gravity until it touches something, and there
 * it sticks. Fuse seconds after the throw, it hides its sprite, plays an explosion once and grows
 * its light to radius 4, stunning every player or enemy its rays reach, then destroys itself. init
 * hides the object, so the thrower has to activate it before calling Throw.
 */
using Lorratro.Game.Constants;
using Lorratro.Game.Views.Characters.Shared;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.Players.Gadgets
{
    public class GrenadeView : Controller2DView
    {
        public DynamicLight light;
        public GrenadeType type;
        public GameObject effect;
        public LayerMask layerMask;
        public AudioClip toss;
        public AudioClip stick;
        public AudioClip explosion;

        /// <summary>
        /// Seconds from Throw to the explosion.
        /// </summary>
        public float fuse = 4;
        /// <summary>
        /// Growth rate of the light radius, in units per second, once the grenade explodes.
        /// </summary>
        public float speed = 7.5f;

        private SpriteRenderer sprite;
        private float startTime;
        private bool thrown = false;
        private bool stuck = false;
        private bool exploded = false;


        new internal void init()
        {
            base.init();

            sprite = GetComponent<SpriteRenderer>();
            gameObject.SetActive(false);

        }

        override protected void Update()
        {
            base.Update();
  
            // Nothing happens until Throw sets thrown and the start time.
            if (thrown == true) {

                if (Time.time - startTime >= fuse)
                {
                    sprite.enabled = false;
                    
                    if (effect != null)
                    {
                        effect.SetActive(true);
                    }

                    // This branch runs on every frame after the fuse, and exploded limits the
                    // sound to one play.
                    if (exploded == false)
                    {
                        audio.volume = GameConstants.sfxVolume;
                        audio.PlayOneShot(explosion);
                        exploded = true;
                    }

                    // For example, growing from radius 1 at 7.5 units/s takes 0.4 s. Rays are cast
                    // on each of those frames, so a target in range can be stunned on several
                    // frames.
                    if (light.lightRadius < 4)
                    {
                        light.lightRadius += speed * Time.deltaTime;
                        DrawRays();

                    }
                    else
                    {
                        Destroy(this.gameObject);
                    }
                }

                // The grenade keeps falling after the fuse if it has not hit anything yet.
                if (stuck == false)
                {
                    // Any collision the controller reports ends movement for good, since velocity
                    // is never applied again.
                    if (controller.collisionState.hasCollision())
                    {
                        stuck = true;
                        audio.volume = GameConstants.sfxVolume;
                        audio.PlayOneShot(stick);
                    }
                    else
                    {
                        currentVelocity.y += gravity * Time.deltaTime;
                        controller.move(currentVelocity * Time.deltaTime);
                    }
                    
                }

            }  
        }

        public void Throw(Vector2 direction)
        {
            audio.volume = GameConstants.sfxVolume;
            audio.PlayOneShot(toss);
            // Horizontal speed is the inherited walkSpeed times the direction's x; vertical speed
            // starts at 2.5 upward, and direction.y is not used.
            currentVelocity.x = direction.x * walkSpeed;
            currentVelocity.y = 2.5f;
            thrown = true;
            startTime = Time.time;
        }

        private void DrawRays()
        {
            Vector3 direction = Vector3.zero;

            for (int i = 0; i < 50; i++)
            {
                // i * 360/18 uses integer math, giving 20 degrees per ray, so the 50 rays go round
                // the circle more than twice.
                direction.x = Mathf.Cos((360 + transform.eulerAngles.z - i * 360/18) * Mathf.Deg2Rad);
                direction.y = Mathf.Sin((360 + transform.eulerAngles.z - i * 360/18) * Mathf.Deg2Rad);
                // LinecastAll reports every collider along the segment, with no layer filter.
                RaycastHit2D[] hits = Physics2D.LinecastAll(transform.position, transform.position + (direction * light.lightRadius));

                if (hits.Length > 0)
                {
                    for (int j = 0; j < hits.Length; j++)
                    {
                        if (hits[j])
                        {
                            RaycastHit2D hit = hits[j];

                            if (hit.collider.tag == TagConstants.PLAYER || hit.collider.tag == TagConstants.ENEMY)
                            {
                                // Every tagged player or enemy that is hit must carry a
                                // Controller2DView.
                                hit.collider.GetComponent<Controller2DView>().Stun(this.type);
                            }
                        }
                    }
                }
     
            }
        }
    }
}

/*
 * Laser emitter that cycles on and off by time, sizes its beam and trigger to the nearest obstacle
 * and raises the alarm when a player touches the beam. Update alternates phases of duration
 * seconds counted from lastSwitchTime, and Interact cuts the current on phase short. SetLaser
 * applies each change of state to the sprites and sound once. An enemy inside the trigger shuts
 * the laser down until it leaves.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Constants;

namespace Lorratro.Game.Views.Objects
{
    public class LaserView : InteractiveView
    {
        public LayerMask layerMask;
        public tk2dSprite beam;
        public tk2dSprite glow;
        public float duration;

        tk2dSprite sprite;
        Vector2 beamDirection;
        Vector2 currentScale;
        BoxCollider2D boxCollider;
        float currentDistance;
        float lastSwitchTime;

        bool active;

        public AudioClip start;
        public AudioClip loop;
        public AudioClip stop;

        public Signal soundAlarmSignal = new Signal();
        internal void init()
        {
            sprite = GetComponent<tk2dSprite>();
            beamDirection = new Vector2();
            // The angle is the z rotation plus 90 degrees, with the local scale multiplied into
            // it. For example z = 90 and scale (1,1) give 180 degrees, so the beam points along
            // -x.
            beamDirection.x = Mathf.Cos(Mathf.Deg2Rad * (90 + transform.eulerAngles.z) * transform.localScale.x);
            beamDirection.y = Mathf.Sin(Mathf.Deg2Rad * (90 + transform.eulerAngles.z) * transform.localScale.y);
            currentScale = Vector2.one;
            boxCollider = GetComponent<BoxCollider2D>();
            lastSwitchTime = Time.time;
        }

        void Update()
        {
            // With duration 3 the laser is on from 0 to 3 s and off from 3 to 6 s, then the cycle
            // restarts; duration 0 keeps it on.
            if (Time.time - lastSwitchTime < duration || duration == 0)
            {
                ShootLaser();
                SetLaser(true);
            }
            else
            {
                SetLaser(false);
                beam.scale = Vector3.zero;
                if(Time.time - lastSwitchTime > 2*duration)
                {
                    lastSwitchTime = Time.time;
                }
            }
        }

        void ShootLaser()
        {
            RaycastHit2D hit = Physics2D.Raycast(beam.transform.position, beamDirection, 100, layerMask);

            if (hit)
            {
                currentDistance = Vector2.Distance(beam.transform.position, hit.point);
                // The beam's y scale is 50 times the hit distance, so an obstacle 2 units away
                // gives 100; with no hit, the previous length is kept.
                currentScale.y = 50 * currentDistance;
                currentScale.x = 1;
                beam.scale = currentScale;
                // The emitter's trigger copies the beam collider's size and offset, shifted by the
                // beam's local position, so the alarm area follows the visible beam.
                boxCollider.size = beam.boxCollider2D.size;
                boxCollider.center = beam.boxCollider2D.center + (Vector2)beam.transform.localPosition;
            }
        }

        public override void Interact()
        {
            SetLaser(false);
            // Moves the last switch back to at least duration seconds ago so the next Update is
            // already in the off phase; Min keeps an earlier value.
            lastSwitchTime = Mathf.Min(lastSwitchTime, Time.time - duration);
        }

        void SetLaser(bool value)
        {
            if (active != value)
            {
                beam.gameObject.SetActive(value);
                glow.gameObject.SetActive(value);
                if(value)
                {
                    sprite.SetSprite("laserEmitterOn");
                    audio.volume = GameConstants.sfxVolume;
                    audio.PlayOneShot(start);
                    audio.Play();
                }
                else
                {
                    sprite.SetSprite("laserEmitterOff");
                    audio.volume = GameConstants.sfxVolume;
                    audio.Stop();
                    audio.PlayOneShot(stop);
                }
                active = value;
            }
        }

        protected void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == TagConstants.PLAYER && beam.gameObject.activeSelf)
            {
                soundAlarmSignal.Dispatch();
            }
            else if (other.tag == TagConstants.ENEMY)
            {
                SetLaser(false);
                // Disabling the component stops Update, but Unity still delivers trigger messages,
                // so OnTriggerExit2D can turn it back on.
                enabled = false;
            }
        }

        protected void OnTriggerExit2D(Collider2D other)
        {
            if (other.tag == TagConstants.ENEMY)
            {
                SetLaser(true);
                enabled = true;
            }
        }
    }
}

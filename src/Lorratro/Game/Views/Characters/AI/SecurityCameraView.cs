/*
 * Sweeps a camera back and forth between a list of target angles, pausing at each one, and plays a
 * motor hum while it turns. Its Update runs before AIView's, so sweeping stops on any frame that
 * follows one where the player was seen, and resumes once sight is lost. Alerts shorten the pause
 * from 1 s to 0.5 s and change the speed through AIView. An EMP stun plays a short-out and
 * deactivates the camera like any other enemy.
 */
using Lorratro.Game.Views.Characters.Players.Gadgets;
using System.Collections.Generic;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.AI
{
    public class SecurityCameraView : AIView
    {
        public List<float> angles;
        public AudioClip start;
        public AudioClip idle;
        public AudioClip stop;
        public AudioClip shortOut;

        /// <summary>
        /// Starts at -1 so the first NextAngle in init selects index 0; angles needs at least one
        /// entry.
        /// </summary>
        private int angleIndex = -1;
        private int direction = 1;
        private float switchDelay = 1;
        private float currentAngle;
        private float switchTime;
        private bool switched;

        private AudioSource audioSource;


        new internal void init()
        {
            base.init();

            audioSource = GetComponent<AudioSource>();
            audioSource.volume = GameConstants.sfxVolume;
            audioSource.clip = idle;
            audioSource.Play();

            // The camera catches after 0.75 s of sight instead of the default 1 s.
            this.detectionThreshold = 0.75f;
			this.NextAngle();
        }

        override protected void Update()
        {
            // detectionCount still holds the previous frame's value here, because base.Update runs
            // afterwards.
            if (this.detectionCount == 0 && active)
            {
                this.Rotate();
            }
            else
            {
                audioSource.Stop();
            }
            base.Update();
        }

        void Rotate()
        {
            // Checks whether the target has been passed in the current direction. For example,
            // moving +1 from 30 toward 45, the next target is chosen once currentAngle exceeds 45.
            if ((angles[angleIndex] < currentAngle && direction == 1) || (angles[angleIndex] > currentAngle && direction == -1))
            {
                NextAngle();
            }

            // After each new target the camera holds still for switchDelay seconds, and the hum
            // restarts on the first moving frame.
            if (Time.time - switchTime > switchDelay)
            {
                if (!audioSource.isPlaying)
                {
                    audioSource.volume = GameConstants.sfxVolume;
                    audioSource.Play();
                }

                // currentSpeed, which alerts switch between walkSpeed and runSpeed, serves here as
                // degrees per second.
                currentAngle += currentSpeed * direction * Time.deltaTime;
                transform.eulerAngles = new Vector3(0, 0, currentAngle);
                
            }
        }

        void NextAngle()
        {
            audioSource.volume = GameConstants.sfxVolume;
            audioSource.Stop();
            switched = false;

            angleIndex += 1;

            // Wraps around so the angles repeat in list order.
            if (angleIndex >= angles.Count)
            {
                angleIndex = 0;
            }

            // Direction points toward the new target; an equal angle counts as positive.
            if (angles[angleIndex] >= currentAngle)
            {
                direction = 1;
            }
            else
            {
                direction = -1;

            }

            // Starts the pause timer that Rotate checks.
            switchTime = Time.time;
        }

        override public void EnterAlert()
        {
            base.EnterAlert();
            switchDelay = 0.5f;
        }

        override public void ExitAlert()
        {
            base.ExitAlert();
            switchDelay = 1;
        }

        public override void Stun(GrenadeType type)
        {
            base.Stun(type);

            if (type == GrenadeType.EMP)
            {
                body.animator.SetBool("stunned", true);
                audioSource.Stop();
                audioSource.volume = GameConstants.sfxVolume;
                audioSource.PlayOneShot(shortOut);
                this.Deactivate();

            }

        }

        override protected void Activate()
        {
            base.Activate();
            audioSource.volume = GameConstants.sfxVolume;
            // Restarts the hum that Stun and Update stopped.
            audioSource.Play();

        }
    }
}

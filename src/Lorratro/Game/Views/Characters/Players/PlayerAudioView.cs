/*
 * Plays the player's movement sounds on one AudioSource, so each new sound replaces the previous
 * one. Walk, run and ladder loop and restart only when a different clip is current, so movement
 * code can call them every frame. Jump, grab, climb and grapple restart on every call. Stop ends a
 * clip only if it is still current, then clears the source so the next looping call starts fresh.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.Players
{
    public class PlayerAudioView : View
    {
        public AudioClip walk;
        public AudioClip run;

        public AudioClip jump;
        public AudioClip land;

        public AudioClip grab;
        public AudioClip climb;
        public AudioClip climbing;
        public AudioClip grapple;

        private AudioSource audioSource;

        internal void init()
        {
            audioSource = GetComponent<AudioSource>();
        }

        public void Walk()
        {
            // Comparing with the current clip keeps the loop from restarting every frame.
            if (audioSource.clip != walk)
            {
                Play(walk, true);
            }
        }

        public void Run()
        {
            if (audioSource.clip != run)
            {
                Play(run, true);
            }
        }

        public void Jump()
        {
            Play(jump);
        }

        public void Land()
        {
            // land does not loop, but it stays the current clip after it finishes, so repeated
            // calls stay silent until another sound or Stop replaces it.
            if (audioSource.clip != land)
            {
                Play(land);
            }
        }

        public void Grab()
        {
            Play(grab);
        }

        public void Climb()
        {
            Play(climb);
        }

        public void Ladder()
        {
            if (audioSource.clip != climbing)
            {
                Play(climbing, true);
            }
        }

        public void Grapple()
        {
            Play(grapple);
        }

        public void Stop(AudioClip clip)
        {
            if (audioSource.clip == clip)
            {
                audioSource.loop = false;
                audioSource.Stop();
                // Clearing the clip makes the next guarded call see a change and play again.
                audioSource.clip = null;
            }
        }

        private void Play(AudioClip clip, bool loop = false)
        {
            audioSource.loop = loop;
            audioSource.clip = clip;
            audioSource.volume = GameConstants.sfxVolume;
            audioSource.Play();
        }
    }

}

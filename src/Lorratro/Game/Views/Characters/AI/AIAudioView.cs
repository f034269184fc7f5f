/*
 * Picks a random clip from one of four inspector-filled lists and plays it on the object's single
 * AudioSource, so each new call cuts off whatever was playing. init must run before any play call,
 * because it fetches the AudioSource.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.AI
{
    public class AIAudioView : View
    {
        public List<AudioClip> alert;
        public List<AudioClip> dance;
        public List<AudioClip> stun;
        public List<AudioClip> gameOver;

        private AudioSource audioSource;


        internal void init()
        {
            audioSource = GetComponent<AudioSource>();
        }

        public void Alert()
        {
            // An empty list makes the call do nothing. Random.Range with int bounds excludes the
            // max, so the index stays within 0..Count-1.
            if (alert.Count > 0)
            {
                this.Play(alert[Random.Range(0, alert.Count)]);
                Debug.Log(Random.Range(0, alert.Count));
            }
        }

        public void Dance()
        {
            if (dance.Count > 0)
            {
                // Only the dance clip loops, and it keeps playing until Stop or another clip
                // replaces it.
                this.Play(dance[Random.Range(0, dance.Count)], true);
            }
        }

        public void Stun()
        {
            if (stun.Count > 0)
            {
                this.Play(stun[Random.Range(0, stun.Count)]);
            }
        }

        public void GameOver()
        {
            if (gameOver.Count > 0)
            {
                this.Play(gameOver[Random.Range(0, gameOver.Count)]);
            }
        }

        public void Stop()
        {
            audioSource.Stop();
        }

        private void Play(AudioClip clip, bool loop = false)
        {
            audioSource.loop = loop;

            audioSource.clip = clip;
            // Volume is read again on every play, so a changed sfx setting applies from the next
            // clip.
            audioSource.volume = GameConstants.sfxVolume;
            audioSource.Play();

        }

    }

}
